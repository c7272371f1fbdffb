/*
 * Difficulty levels from Easy at zero, with Unknown last at three.
 */
namespace Cyvatix.BusinessLogic
{
	public enum Difficulty
	{
		Easy=0,
		Medium,
		Hard,
		Unknown
	}
}
