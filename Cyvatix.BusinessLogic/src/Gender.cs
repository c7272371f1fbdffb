/*
 * Two values, Male zero and Female one.
 */
namespace Cyvatix.BusinessLogic
{
	public enum Gender
	{
		Male,
		Female
	}
}
