/*
 * Derives the secondary winding from wire gauge, winding height and form diameter, then passes the
 * results on to capacitance and resonance. Each method resets its result, leaves its label blank
 * when an input is zero, refreshes the output and calls the methods that depend on it. Wire
 * diameter feeds turns, turns feed wire length and inductance, and those feed weight, optimum
 * top-load capacitance and resonant frequency. Metric labels are built by converting and then
 * converting back, so the shared fields keep their base units.
 */
using System;

namespace TeslaMap9._0._0
{
    public partial class MainWindow
    {
        public void SecondaryCoilWireDiameter()
        {
            dblBareMagnetWireDiameter = 0;
            dblMagnetWireDiameter = 0;

            if (dblSecondaryWireAwg == 0)
            {
                strSecondaryCoilWireDiameter = "";
            }
            else
            {
                // Standard AWG formula in inches: gauge 36 gives exactly 0.005, and each 39 gauges
                // lower multiplies it by 92. The fixed 0.0014 is then added to the bare diameter.
                dblBareMagnetWireDiameter = Math.Pow(92, (36 - dblSecondaryWireAwg) / 39) * 0.005;
                dblMagnetWireDiameter = dblBareMagnetWireDiameter + 0.0014;

                if (bolMetric == true)
                {
                    dblMagnetWireDiameter *= 25.4;
                    strSecondaryCoilWireDiameter = FormatOutputLabel(dblMagnetWireDiameter, "mm");
                    dblMagnetWireDiameter *= 0.0393700787;
                }
                else
                {
                    strSecondaryCoilWireDiameter = FormatOutputLabel(dblMagnetWireDiameter, "in");
                }
            }

            DisplayOutput();
            SecondaryCoilTurns();
            // Weight is recomputed here after the turns chain has refreshed the wire length,
            // repeating the call already made from SecondaryWireLength.
            SecondaryCoilWireWeight();
        }

        private void SecondaryCoilTurns()
        {
            dblSecondaryTurns = 0;

            if (dblSecondaryCoilWindingHeight == 0 || dblMagnetWireDiameter == 0)
            {
                strSecondaryCoilTurns = "";
            }
            else
            {
                // Counts close-wound turns over the height and applies 0.95. A 20 in height with
                // 0.0064 in wire gives 20 / 0.0064 × 0.95 ≈ 2969 turns, and the field keeps the
                // value unrounded.
                dblSecondaryTurns = ((1 / dblMagnetWireDiameter) * dblSecondaryCoilWindingHeight) * 0.95;
                strSecondaryCoilTurns = dblSecondaryTurns.ToString("N0");
            }

            DisplayOutput();
            SecondaryWireLength();
            SecondaryCoilInductance();
        }

        private void SecondaryCoilWireWeight()
        {
            dblSecondaryCoilWireWeight = 0;

            if (dblBareMagnetWireDiameter == 0 || dblSecondaryWireLength == 0)
            {
                strSecondaryCoilWireWeight = "";
            }
            else
            {
                // The cross-section of the bare conductor times the wire length, scaled by 3.86
                // and labelled in pounds.
                dblSecondaryCoilWireWeight = (Math.PI * (Math.Pow(dblBareMagnetWireDiameter / 2, 2.0)) * dblSecondaryWireLength) * 3.86;

                if (bolMetric == true)
                {
                    dblSecondaryCoilWireWeight *= 453.59237;
                    strSecondaryCoilWireWeight = FormatOutputLabel(dblSecondaryCoilWireWeight, "g");
                    dblSecondaryCoilWireWeight *= 0.00220462;
                }
                else
                {
                    strSecondaryCoilWireWeight = FormatOutputLabel(dblSecondaryCoilWireWeight, "lbs");
                }
            }

            DisplayOutput();
        }

        private void SecondaryWireLength()
        {
            dblSecondaryWireLength = 0;

            if (dblSecondaryCoilFormDiameter == 0 || dblSecondaryTurns == 0)
            {
                strSecondaryWireLength = "";
            }
            else
            {
                // Turns times the form circumference in inches, divided by 12 to give feet: 1000
                // turns on a 4 in form give about 1047 ft.
                dblSecondaryWireLength = dblSecondaryTurns * ((dblSecondaryCoilFormDiameter * Math.PI) / 12);

                if (bolMetric == true)
                {
                    dblSecondaryWireLength *= 0.3048;
                    strSecondaryWireLength = FormatOutputLabel(dblSecondaryWireLength, "m");
                    dblSecondaryWireLength *= 3.28084;
                }
                else
                {
                    strSecondaryWireLength = FormatOutputLabel(dblSecondaryWireLength, "ft");
                }
            }

            DisplayOutput();
            OptimumTopLoadCapacitance();
            SecondaryCoilWireWeight();
        }

        private void SecondaryCoilInductance()
        {
            dblSecondaryCoilInductance = 0;

            if (dblSecondaryCoilWindingHeight == 0 || dblSecondaryCoilFormDiameter == 0 || dblSecondaryTurns == 0)
            {
                strSecondaryCoilInductance = "";
            }
            else
            {
                // Computes N²r² / (9r + 10h) with r as the form radius, then scales by 0.001 for
                // mH. For example, 1000 turns with r = 2 and h = 20 give 4,000,000 / 218 × 0.001 ≈
                // 18.35.
                dblSecondaryCoilInductance = Math.Pow(dblSecondaryTurns, 2) * Math.Pow(dblSecondaryCoilFormDiameter / 2, 2) / ((9 * (dblSecondaryCoilFormDiameter / 2)) + (10 * dblSecondaryCoilWindingHeight)) * 0.001;
                strSecondaryCoilInductance = FormatOutputLabel(dblSecondaryCoilInductance, "mH");
            }

            DisplayOutput();
            OptimumTopLoadCapacitance();
            SecondaryResonateFrequency();
        }

        private void OptimumTopLoadCapacitance()
        {
            dblQuarterWavelengthFrequency = 0;
            dblRequiredSecondaryAndTopLoadCapacitance = 0;
            dblOptimumTopLoadCapacitance = 0;

            if (dblSecondaryCoilCapacitance == 0 || dblSecondaryCoilInductance == 0 || dblSecondaryWireLength == 0)
            {
                strOptimumTopLoadCapacitance = "";
            }
            else
            {
                // The wire length divided by the constant is inverted and quartered to give a
                // quarter-wave frequency. The LC resonance formula is then solved for the total
                // capacitance at that frequency.
                dblQuarterWavelengthFrequency = (1 / (dblSecondaryWireLength / 982080000)) / 4;
                dblRequiredSecondaryAndTopLoadCapacitance = (1 / (4 * (Math.Pow(Math.PI, 2)) * Math.Pow(dblQuarterWavelengthFrequency, 2) * (dblSecondaryCoilInductance / 1000000))) * 1000000000;
                // Subtracting the coil's self-capacitance leaves the needed top load. The value
                // goes negative when the self-capacitance exceeds the required total, and the
                // label shows it unchanged.
                dblOptimumTopLoadCapacitance = dblRequiredSecondaryAndTopLoadCapacitance - dblSecondaryCoilCapacitance;
                strOptimumTopLoadCapacitance = FormatOutputLabel(dblOptimumTopLoadCapacitance, "pF");
            }

            DisplayOutput();
        }

        private void SecondaryResonateFrequency()
        {
            dblSecondaryResonateFrequency = 0;

            if (dblSecondaryCoilInductance != 0 && dblTotalSecondaryCapacitance != 0)
            {
                // Millihenries times 0.001 and picofarads times 0.000001 give henries and
                // microfarads, and that product in the LC formula yields kilohertz. For example,
                // 18.35 mH with 20 pF gives about 263 kHz.
                dblSecondaryResonateFrequency = 1 / (2 * Math.PI * Math.Sqrt((dblSecondaryCoilInductance * 0.001) * (dblTotalSecondaryCapacitance * 0.000001)));
                strResonateFrequency = FormatOutputLabel(dblSecondaryResonateFrequency, "kHz");
            }
            else
            {
                strResonateFrequency = "";
            }

            DisplayOutput();
            NeededPrimaryInductance();
        }
    }
}
