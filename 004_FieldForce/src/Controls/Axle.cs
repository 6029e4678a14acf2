namespace FieldForce.Controls
{
    /// <summary>
    /// One axle of a VehicleTyres control: its name and its wheels, in order across the vehicle.
    /// </summary>
    public class Axle
    {
        public Axle(string name, Wheel[] wheels)
        {
            Name = name;
            Wheels = wheels;
        }

        public string Name { get; }

        public Wheel[] Wheels { get; }
    }
}
