/*
 * Computes capacitance for up to two toroids, each from a ring diameter and a total diameter, and
 * feeds both into the top-load sum. Each toroid method clears its result, skips zero inputs,
 * rejects a ring wider than half the total diameter, and then calls a shared helper. The helper
 * chooses a formula by ring diameter. For rings from 3 up to 20 it interpolates between power-law
 * fits in total diameter; otherwise it averages three closed-form estimates.
 */
using System;

namespace TeslaMap9._0._0
{
    public partial class MainWindow
    {
        private void ToroidCapacitance1()
        {
            dblToroidCapacitance1 = 0;
            strToroidCapacitance1 = "";

            if (dblToroidRingDiameter1 != 0 && dblToroidTotalDiameter1 != 0)
            {
                // Ring diameters over half the total are rejected, leaving the value 0 and the
                // label blank, although TopLoadCapacitance still runs.
                if (dblToroidRingDiameter1 * 2 > dblToroidTotalDiameter1)
                {
                    strToroidCapacitance1 = "";
                }
                else
                {
                    dblToroidCapacitance1 = ToroidCapacitance(dblToroidRingDiameter1, dblToroidTotalDiameter1);
                    strToroidCapacitance1 = FormatOutputLabel(dblToroidCapacitance1, "pF");
                }
            }

            TopLoadCapacitance();
        }

        private void ToroidCapacitance2()
        {
            dblToroidCapacitance2 = 0;
            strToroidCapacitance2 = "";

            if (dblToroidRingDiameter2 != 0 && dblToroidTotalDiameter2 != 0)
            {
                if (dblToroidRingDiameter2 * 2 > dblToroidTotalDiameter2)
                {
                    strToroidCapacitance2 = "";
                }
                else
                {
                    dblToroidCapacitance2 = ToroidCapacitance(dblToroidRingDiameter2, dblToroidTotalDiameter2);
                    strToroidCapacitance2 = FormatOutputLabel(dblToroidCapacitance2, "pF");
                }
            }

            TopLoadCapacitance();
        }

        private double ToroidCapacitance(double dblToroidRingDiameter, double dblToroidTotalDiameter)
        {
            // Writes the shared dblToroidCapacitance field as well as returning it.
            dblToroidCapacitance = 0;

            if (dblToroidRingDiameter >= 3 && dblToroidRingDiameter < 6)
            {
                double dblToroidEquation1;
                double dblToroidEquation2;
                dblToroidEquation1 = 1.6079 * Math.Pow(dblToroidTotalDiameter, 0.8419);
                dblToroidEquation2 = 2.0233 * Math.Pow(dblToroidTotalDiameter, 0.8085);
                // A linear blend between the two fits, weighted by how far the ring is from 3
                // toward 6. Ring 4 with total 20 gives 20.03 + (22.80 − 20.03) / 3 ≈ 20.95 pF.
                dblToroidCapacitance = ((dblToroidRingDiameter - 3) / 3) * (dblToroidEquation2 - dblToroidEquation1) + dblToroidEquation1;
            }
            else if (dblToroidRingDiameter >= 6 && dblToroidRingDiameter < 12)
            {
                double dblToroidEquation1;
                double dblToroidEquation2;
                dblToroidEquation1 = 2.0233 * Math.Pow(dblToroidTotalDiameter, 0.8085);
                dblToroidEquation2 = 2.0586 * Math.Pow(dblToroidTotalDiameter, 0.8365);
                // Same blend between the 6 and 12 fits. Each band's upper fit is the next band's
                // lower fit, so the results join at ring diameters 6 and 12.
                dblToroidCapacitance = ((dblToroidRingDiameter - 6) / (6)) * (dblToroidEquation2 - dblToroidEquation1) + dblToroidEquation1;
            }
            else if (dblToroidRingDiameter >= 12 && dblToroidRingDiameter < 20)
            {
                double dblToroidEquation1;
                double dblToroidEquation2;
                dblToroidEquation1 = 2.0586 * Math.Pow(dblToroidTotalDiameter, 0.8365);
                dblToroidEquation2 = 2.2628 * Math.Pow(dblToroidTotalDiameter, 0.8339);
                dblToroidCapacitance = ((dblToroidRingDiameter - 12) / (12)) * (dblToroidEquation2 - dblToroidEquation1) + dblToroidEquation1;
            }
            else
            {
                double dblToroidEquation1;
                double dblToroidEquation2;
                double dblToroidEquation3;

                // Ring diameters below 3, or of 20 and above, land here, where three closed-form
                // estimates using the ring-to-total ratio are averaged.
                dblToroidEquation1 = (1 + (0.2781 - dblToroidRingDiameter / dblToroidTotalDiameter)) * 2.8 * Math.Sqrt((Math.PI * (dblToroidTotalDiameter * dblToroidRingDiameter)) / 4);
                dblToroidEquation2 = (1.28 - dblToroidRingDiameter / dblToroidTotalDiameter) * Math.Sqrt(2 * Math.PI * dblToroidRingDiameter * (dblToroidTotalDiameter - dblToroidRingDiameter));
                dblToroidEquation3 = 4.43927641749 * Math.Pow(0.5 * (dblToroidRingDiameter * (dblToroidTotalDiameter - dblToroidRingDiameter)), 0.5);
                dblToroidCapacitance = (dblToroidEquation1 + dblToroidEquation2 + dblToroidEquation3) / 3;
            }

            return dblToroidCapacitance;
        }
    }
}
