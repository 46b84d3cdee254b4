/*
 * Sums the two toroid capacitances and the sphere capacitance into the top-load value, hides the
 * label when the sum is zero, and passes the change on to the total secondary capacitance.
 */
namespace TeslaMap9._0._0
{
    public partial class MainWindow
    {
        /// <summary>
        /// Calculates and displays Top Load Capacitance.
        /// </summary>
        public void TopLoadCapacitance()
        {
            strTopLoadCapacitance = "";
            dblTopLoadCapacitance = dblToroidCapacitance1 + dblToroidCapacitance2 + dblSphereCapacitance;

            if (dblTopLoadCapacitance != 0)
            {
                strTopLoadCapacitance = FormatOutputLabel(dblTopLoadCapacitance, "pF");
            }

            DisplayOutput();
            TotalSecondaryCapacitance();
        }
    }
}
