/*
 * Rebuilds the results text from the string fields that the calculation methods fill, one labelled
 * line per result. A result is shown only when its string is not null, empty or whitespace, so a
 * calculator hides a line by setting its string to "". Each value is added as a bold run after a
 * plain label and ends with a LineBreak. The lines follow a fixed order: transformer and capacitor
 * results, primary tap, secondary coil, top load, then resonant frequency. The calculators call
 * this after most steps, so it clears and redraws rather than appending.
 */
using System.Windows.Documents;
using System.Windows;

namespace TeslaMap9._0._0
{
    public partial class MainWindow
    {
        public void DisplayOutput()
        {
            // Layout is reset on each call so the block shows left-aligned text with a see-through
            // background.
            TxtOutput.TextAlignment = TextAlignment.Left;
            TxtOutput.Padding = new Thickness(0);
            TxtOutput.Background.Opacity = 0;
            // Assigning an empty Text drops every inline from the previous call; without it, each
            // refresh would stack another copy of the results.
            TxtOutput.Text = "";
            // Reused for every value line; each block assigns a new Run before adding it.
            Run output;

            // IsNullOrWhiteSpace also covers strings that were never assigned, so results not yet
            // computed are skipped.
            if (!string.IsNullOrWhiteSpace(strPFC))
            {
                TxtOutput.Inlines.Add("Optimum PFC Capacitance: ");
                output = new Run(strPFC)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // The three NST lines are checked independently, so any of them can appear without the
            // others.
            if (!string.IsNullOrWhiteSpace(strNSTWatts))
            {
                TxtOutput.Inlines.Add("NST Output Watts: ");
                output = new Run(strNSTWatts)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            if (!string.IsNullOrWhiteSpace(strNSTVA))
            {
                TxtOutput.Inlines.Add("NST Output VA: ");
                output = new Run(strNSTVA)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Every block follows the same pattern, so a new result is added by copying a block
            // and placing it at the right point in the order.
            if (!string.IsNullOrWhiteSpace(strNSTImpedance))
            {
                TxtOutput.Inlines.Add("NST Impedance: ");
                output = new Run(strNSTImpedance)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            if (!string.IsNullOrWhiteSpace(strMaxArcLength))
            {
                TxtOutput.Inlines.Add("Maximum Theoretical Arc Length: ");
                output = new Run(strMaxArcLength)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Each capacitance line and its joule line are separate checks, so a capacitance can
            // appear without its joule figure and the reverse.
            if (!string.IsNullOrWhiteSpace(strOptimumResonateCapacitance))
            {
                TxtOutput.Inlines.Add("Optimum Resonate Capacitance: ");
                output = new Run(strOptimumResonateCapacitance)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // The static and sync spark gap variants are separate results, each on its own
            // labelled line.
            if (!string.IsNullOrWhiteSpace(strOptimumLTRStaticCapacitance))
            {
                TxtOutput.Inlines.Add("Optimum Larger Than Resonate Capacitance With Static Spark Gap: ");
                output = new Run(strOptimumLTRStaticCapacitance)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            if (!string.IsNullOrWhiteSpace(strOptimumLTRSyncCapacitance))
            {
                TxtOutput.Inlines.Add("Optimum Larger Than Resonate Capacitance With Sync Rotary Spark Gap: ");
                output = new Run(strOptimumLTRSyncCapacitance)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // The joule lines come after all three capacitance lines rather than beside each
            // capacitance.
            if (!string.IsNullOrWhiteSpace(strOptimumResonateCapJoules))
            {
                TxtOutput.Inlines.Add("Capacitor Joules With Optimum Resonate Capacitance: ");
                output = new Run(strOptimumResonateCapJoules)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            if (!string.IsNullOrWhiteSpace(strOptimumStaticCapJoules))
            {
                TxtOutput.Inlines.Add("Capacitor Joules With Optimum Static Gap Capacitance: ");
                output = new Run(strOptimumStaticCapJoules)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            if (!string.IsNullOrWhiteSpace(strOptimumSyncCapJoules))
            {
                TxtOutput.Inlines.Add("Capacitor Joules With Optimum Sync Gap Capacitance: ");
                output = new Run(strOptimumSyncCapJoules)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Placed just before the tap lines. PrimaryCoilParameters searches against
            // dblNeededPrimaryInductance and clears the tap when that value isn't positive.
            if (!string.IsNullOrWhiteSpace(strNeededPrimaryInductance))
            {
                TxtOutput.Inlines.Add("Primary Coil Inductance Needed To Tune The Tesla Coil: ");
                output = new Run(strNeededPrimaryInductance)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Holds a range such as "6 - 7", the text "Greater than 200 turns", or a blank when
            // the tap could not be searched.
            if (!string.IsNullOrWhiteSpace(strPrimaryCoilTapTurn))
            {
                TxtOutput.Inlines.Add("Primary Coil Tap Between Turns: ");
                output = new Run(strPrimaryCoilTapTurn)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // The three tap dimension lines are filled only when a tap was found, in cm and m or
            // in and ft depending on bolMetric.
            if (!string.IsNullOrWhiteSpace(strPrimaryDiameterAtTap))
            {
                TxtOutput.Inlines.Add("Primary Coil Diameter At Tap: ");
                output = new Run(strPrimaryDiameterAtTap)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            if (!string.IsNullOrWhiteSpace(strPrimaryHeightAtTap))
            {
                TxtOutput.Inlines.Add("Primary Coil Height At Tap: ");
                output = new Run(strPrimaryHeightAtTap)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // The running wire total accumulated turn by turn up to the tap, shown with one
            // decimal.
            if (!string.IsNullOrWhiteSpace(strPrimaryWireLengthAtTap))
            {
                TxtOutput.Inlines.Add("Primary Coil Wire Length At Tap: ");
                output = new Run(strPrimaryWireLengthAtTap)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Turns carry no unit because they are a plain N0 count.
            if (!string.IsNullOrWhiteSpace(strSecondaryCoilTurns))
            {
                TxtOutput.Inlines.Add("Secondary Coil Turns: ");
                output = new Run(strSecondaryCoilTurns)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Shows the insulated diameter, the bare diameter plus 0.0014, in mm or in.
            if (!string.IsNullOrWhiteSpace(strSecondaryCoilWireDiameter))
            {
                TxtOutput.Inlines.Add("Secondary Coil Wire Diameter: ");
                output = new Run(strSecondaryCoilWireDiameter)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Stays hidden until both the bare wire diameter and the wire length are non-zero.
            if (!string.IsNullOrWhiteSpace(strSecondaryCoilWireWeight))
            {
                TxtOutput.Inlines.Add("Secondary Coil Wire Weight: ");
                output = new Run(strSecondaryCoilWireWeight)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Length in m or ft, hidden when the form diameter or the turn count is zero.
            if (!string.IsNullOrWhiteSpace(strSecondaryWireLength))
            {
                TxtOutput.Inlines.Add("Secondary Coil Wire Length: ");
                output = new Run(strSecondaryWireLength)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Shows the height over the form diameter with one decimal followed by ":1", for
            // example 5.0:1.
            if (!string.IsNullOrWhiteSpace(strSecondaryHWRatio))
            {
                TxtOutput.Inlines.Add("Secondary Coil Height To Width Ratio: ");
                output = new Run(strSecondaryHWRatio)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Labelled mH in both unit modes.
            if (!string.IsNullOrWhiteSpace(strSecondaryCoilInductance))
            {
                TxtOutput.Inlines.Add("Secondary Coil Inductance: ");
                output = new Run(strSecondaryCoilInductance)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Self-capacitance only; the top load is added separately into the total used for the
            // frequency.
            if (!string.IsNullOrWhiteSpace(strSecondaryCoilCapacitance))
            {
                TxtOutput.Inlines.Add("Secondary Coil Capacitance: ");
                output = new Run(strSecondaryCoilCapacitance)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Can show a negative value when the coil's self-capacitance exceeds the capacitance
            // needed at the quarter-wave frequency.
            if (!string.IsNullOrWhiteSpace(strOptimumTopLoadCapacitance))
            {
                TxtOutput.Inlines.Add("Optimum TopLoad Capacitance: ");
                output = new Run(strOptimumTopLoadCapacitance)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // The sum of both toroids and the sphere, hidden when that sum is zero.
            if (!string.IsNullOrWhiteSpace(strTopLoadCapacitance))
            {
                TxtOutput.Inlines.Add("Top Load Capacitance: ");
                output = new Run(strTopLoadCapacitance)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }

            // Needs both the secondary inductance and a non-zero total capacitance, and the total
            // in turn needs a top load; otherwise the line stays hidden.
            if (!string.IsNullOrWhiteSpace(strResonateFrequency))
            {
                TxtOutput.Inlines.Add("Tesla Coil Resonate Frequency: ");
                output = new Run(strResonateFrequency)
                {
                    FontWeight = FontWeights.Bold
                };
                TxtOutput.Inlines.Add(output);
                TxtOutput.Inlines.Add(new LineBreak());
            }
        }
    }
}
