/*
 * Computes the secondary's height-to-width ratio and self-capacitance from winding height and form
 * diameter. It then adds the top-load capacitance to get the total that drives the resonant
 * frequency.
 */
using System;

namespace TeslaMap9._0._0
{
    public partial class MainWindow
    {
        public void SecondaryCoilCapacitance()
        {
            dblSecondaryHWRatio = 0;
            dblSecondaryCoilCapacitance = 0;

            if (dblSecondaryCoilWindingHeight == 0 || dblSecondaryCoilFormDiameter == 0)
            {
                strSecondaryHWRatio = "";
                strSecondaryCoilCapacitance = "";
            }
            else
            {
                dblSecondaryHWRatio = dblSecondaryCoilWindingHeight / dblSecondaryCoilFormDiameter;
                strSecondaryHWRatio = dblSecondaryHWRatio.ToString("N1");
                strSecondaryHWRatio += ":1";

                // With h = 20 and r = 2 this gives 5.8 + 0.82 + 1.94 × √(8 / 20) ≈ 7.85 pF, and
                // the ratio shows as 5.0:1.
                dblSecondaryCoilCapacitance = (0.29 * dblSecondaryCoilWindingHeight) + (0.41 * (dblSecondaryCoilFormDiameter / 2)) + (1.94 * Math.Sqrt(Math.Pow(dblSecondaryCoilFormDiameter / 2, 3) / dblSecondaryCoilWindingHeight));
                strSecondaryCoilCapacitance = FormatOutputLabel(dblSecondaryCoilCapacitance, "pF");
            }

            DisplayOutput();
            OptimumTopLoadCapacitance();
            TotalSecondaryCapacitance();
        }

        private void TotalSecondaryCapacitance()
        {
            dblTotalSecondaryCapacitance = 0;

            // The total stays 0 unless both parts are known, which makes
            // SecondaryResonateFrequency blank its label.
            if (dblSecondaryCoilCapacitance != 0 && dblTopLoadCapacitance != 0)
            {
                dblTotalSecondaryCapacitance = dblSecondaryCoilCapacitance + dblTopLoadCapacitance;
            }

            SecondaryResonateFrequency();
        }
    }
}
