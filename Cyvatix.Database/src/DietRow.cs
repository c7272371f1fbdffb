/*
 * Holds one diet's title and its protein, carb and fat split plus a calorie factor as a plain
 * mutable record. Each property reads and writes its own field with no checks, so out-of-range or
 * negative values are stored as given.
 */
namespace Cyvatix.Database
{
    /// <summary>
    /// Represents a diet row
    /// </summary>
    public class DietRow
    {
        private long _dietRowId;
        private string _title;
        private double _proteinPercentage;
        private double _carbPercentage;
        private double _fatPercentage;
        private double _calorieFactor;

        public long DietRowId { get => _dietRowId; set => _dietRowId = value; }
        public string Title { get => _title; set => _title = value; }
        public double ProteinPercentage { get => _proteinPercentage; set => _proteinPercentage = value; }
        public double CarbPercentage { get => _carbPercentage; set => _carbPercentage = value; }
        public double FatPercentage { get => _fatPercentage; set => _fatPercentage = value; }
        public double CalorieFactor { get => _calorieFactor; set => _calorieFactor = value; }

        /// <summary>
        /// A new row has a null Title and every number at zero until the setters run.
        /// </summary>
        public DietRow() { }
    }
}
