namespace FieldForce.Controls
{
    /// <summary>
    /// The fields read off the front of a driving licence, as printed (the card's numbered fields
    /// 1, 2, 3, 4a, 4b, 5 and 8).
    /// </summary>
    public class LicenceModel
    {
        public string Surname { get; set; }
        public string GivenNames { get; set; }
        public string DateOfBirth { get; set; }
        public string DateOfIssue { get; set; }
        public string DateOfExpiry { get; set; }
        public string LicenceNumber { get; set; }
        public string Address { get; set; }
    }
}
