namespace FieldForce.Model
{
    /// <summary>
    /// An inspection step of the Lanlenia step library (an IS element of ISLibrary.xml): its
    /// name, whether it is the "other" step whose acceptance criteria are typed in, and its
    /// acceptance criteria.
    /// </summary>
    public class LanleniaInspectionStep
    {
        public string Name { get; set; }

        public bool IsOther { get; set; }

        public LanleniaAcceptanceCriteria[] AcceptanceCriterion { get; set; } = new LanleniaAcceptanceCriteria[0];

        public override string ToString() => Name;
    }

    /// <summary>
    /// An acceptance criterion of an inspection step (an AcceptanceCriteria element of its IS).
    /// </summary>
    public class LanleniaAcceptanceCriteria
    {
        public string Name { get; set; }

        public override string ToString() => Name;
    }
}
