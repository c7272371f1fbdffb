/*
 * Mutable record linking a RecipeId and a UserId to a double Score; no range is checked, so any
 * double is accepted.
 */
namespace Cyvatix.Database {
  public class Rating {
    private long _ratingId;
    private long _recipeId;
    private long _userId;
    private double _score;

    public long RatingId { get => _ratingId; set => _ratingId = value; }
    public long RecipeId { get => _recipeId; set => _recipeId = value; }
    public long UserId { get => _userId; set => _userId = value; }
    public double Score { get => _score; set => _score = value; }
  }
}
