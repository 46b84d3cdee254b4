/*
 * Estimates a sphere's capacitance as 2.83915 times its radius, so a diameter of 10 gives about
 * 14.2 pF, then refreshes the top-load total.
 */
namespace TeslaMap9._0._0
{
    public partial class MainWindow
    {
        private void SphereCapacitance()
        {
            dblSphereCapacitance = 0;
            strSphereCapacitance = "";

            if (dblSphereDiameter != 0)
            {
                dblSphereCapacitance = 2.83915 * (dblSphereDiameter / 2);
                strSphereCapacitance = FormatOutputLabel(dblSphereCapacitance, "pF");
            }

            TopLoadCapacitance();
        }
    }
}
