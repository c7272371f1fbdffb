/*
 * Describes one sports activity by name and a METS figure through plain get and set properties
 * over private fields, without any validation.
 */
namespace Cyvatix.Database
{
    /// <summary>
    /// Represents a sports activity row
    /// </summary>
    public class SportsActivityRow
    {
        private long _sportsActivityRowId;
        private string _name;
        private double _METS;

        public long SportsActivityRowId { get => _sportsActivityRowId; set => _sportsActivityRowId = value; }
        public string Name { get => _name; set => _name = value; }
        public double METS { get => _METS; set => _METS = value; }

        public SportsActivityRow() { }
    }
}
