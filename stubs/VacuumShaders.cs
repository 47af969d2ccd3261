// Stand-in for the VacuumShaders terrain asset: gamecntroler only names the namespace.
namespace VacuumShaders.TerrainToMesh
{
}
