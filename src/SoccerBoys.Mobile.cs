// The Champ* and MP* panes open this namespace with a using and take nothing from it: the
// extension methods they call (SetEulerY, SetAlpha...) are the global TransformExtensions and
// MaterialExtensions.
namespace SoccerBoys.Mobile
{
}
