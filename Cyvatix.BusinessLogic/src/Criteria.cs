/*
 * Groups search terms, expiration-date and rating flags with their priorities, and a meal.
 */
using System.Collections.Generic;

namespace Cyvatix.BusinessLogic
{
	public struct Criteria
	{
		public List<string> searchString;
		public bool expirationDate;
		public int expirationDatePriority;
		public bool rating;
		public int ratingPriority;
		public Cyvatix.BusinessLogic.Meal Meal;
	}
}
