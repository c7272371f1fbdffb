/*
 * Bit flags that combine, e.g. Breakfast|Dinner equals 5.
 */
using System;

namespace Cyvatix.BusinessLogic
{
	[Flags]
	public enum Meal
	{
		None = 0,
		Breakfast = 1 << 0,
		Lunch = 1 << 1,
		Dinner = 1 << 2,
		Other = 1 << 3
	}
}
