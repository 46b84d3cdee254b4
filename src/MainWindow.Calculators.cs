/*
 * Fills three result tables on the window from shared numeric fields. The first is a grid of
 * capacitor-bank totals for every series and parallel count. The other two are per-turn tables for
 * a primary coil wound at an incline angle and for a solenoid secondary coil. Each calculator
 * reads its inputs from fields, computes in inches, feet and pounds, formats values through
 * FormatOutputLabel, and writes them into labels that FindName looks up from a name prefix plus a
 * row or column index. The primary calculator clears its table, walks turns 1 to 100 through
 * geometry helpers whose results feed one another, and hands selected turns to
 * PopulatePrimaryCalcOutput. Blue bands mark values within 5, 10 or 20 percent of a desired
 * target, and grey stripes break the tables into groups of five.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeslaMap9._0._0
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Redraws the capacitor-bank grid: a header row of 25 series counts with their total
        /// voltage, then a 10 by 25 grid where column c and row r stand for c+1 capacitors in
        /// series and r+1 such strings in parallel. Every label named lblMMCOutputSeriesN,
        /// lblMMCOutputVoltageN and lblMMCOutput_r_c for these indices must exist, because FindName
        /// returns null for a missing name and the next assignment then throws.
        /// </summary>
        public void CalculateMMCCapacitance()
        {
            // Reset at the start, so after the loops the field holds the last cell value computed,
            // or 0 when no cell was computed.
            dblMMCCapacitanceCalculated = 0;

            for (int intMMCOutputSeriesCounter = 0; intMMCOutputSeriesCounter <= 24; intMMCOutputSeriesCounter++)
            {
                MMCOutputSeries = (Label)this.FindName("lblMMCOutputSeries" + intMMCOutputSeriesCounter.ToString());
                // The header shows the series count, one more than the zero-based index.
                MMCOutputSeries.Content = intMMCOutputSeriesCounter + 1;
                MMCOutputVoltage = (Label)this.FindName("lblMMCOutputVoltage" + intMMCOutputSeriesCounter.ToString());
                // A zero per-capacitor voltage blanks the voltage header instead of showing 0 kV.
                if (dblMMCVoltage != 0)
                {
                    // Series voltages add: 2 kV capacitors at index 4 (five in series) show 10 kV.
                    MMCOutputVoltage.Content = (dblMMCVoltage * (intMMCOutputSeriesCounter + 1)).ToString() + " kV";
                }
                else
                {
                    MMCOutputVoltage.Content = "";
                }
                // (i+2)%5==1 holds for i = 4, 9, 14, 19 and 24, so the 5th, 10th, 15th, 20th and
                // 25th columns get the grey stripe.
                if ((intMMCOutputSeriesCounter + 2) % 5 == 1)
                {
                    MMCOutputSeries.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                    MMCOutputVoltage.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                }
            }

            // Rows 0 to 9 are parallel-string counts 1 to 10, and columns 0 to 24 are series
            // counts 1 to 25.
            for (int intMMCOutputRowCounter = 0; intMMCOutputRowCounter <= 9; intMMCOutputRowCounter++)
            {

                for (int intMMCOutputColumnCounter = 0; intMMCOutputColumnCounter <= 24; intMMCOutputColumnCounter++)
                {
                    MMCOutputCapacitance = (Label)this.FindName("lblMMCOutput_" + intMMCOutputRowCounter.ToString() + "_" + intMMCOutputColumnCounter.ToString());
                    // Each cell starts white so that a highlight from an earlier pass is cleared
                    // before the branches below choose the new colour.
                    MMCOutputCapacitance.Background = Brushes.White;
                    // With no capacitor value entered, the grid is left blank but keeps its grey
                    // column stripes.
                    if (dblMMCCapacitance == 0)
                    {
                        MMCOutputCapacitance.Content = "";
                        MMCOutputCapacitance.Background = Brushes.White;
                        if ((intMMCOutputColumnCounter + 2) % 5 == 1)
                        {
                            MMCOutputCapacitance.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                        }
                    }
                    else if ((intMMCOutputColumnCounter + 1) * (intMMCOutputRowCounter + 1) > intMMCMaxCaps)
                    {
                        // Combinations that need more than intMMCMaxCaps capacitors are hidden.
                        // With a limit of 20, 5 in series by 4 in parallel (20) is shown, but 5 by
                        // 5 (25) is blank. These cells stay white without a stripe.
                        MMCOutputCapacitance.Content = "";
                        MMCOutputCapacitance.Background = Brushes.White;
                    }
                    else
                    {
                        // Evaluated left to right as (C*1000/(c+1))*(r+1), so the series count
                        // divides and the parallel count multiplies. With C = 0.1 the scaled value
                        // is 100, and 5 in series by 2 in parallel gives 100/5*2 = 40 nf.
                        dblMMCCapacitanceCalculated = dblMMCCapacitance * 1000 / (intMMCOutputColumnCounter + 1) * (intMMCOutputRowCounter + 1);
                        MMCOutputCapacitance.Content = FormatOutputLabel(dblMMCCapacitanceCalculated, "nf");
                        if ((intMMCOutputColumnCounter + 2) % 5 == 1)
                        {
                            MMCOutputCapacitance.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                        }
                        // The target is compared directly against the displayed nf value, so it
                        // must be in the same units. The tightest band is tested first and the
                        // else-if chain stops at the first match: within 5% gets the darkest blue,
                        // then 10%, then 20%. Any band colour replaces the grey stripe.
                        if (dblMMCCapacitanceCalculated <= dblMMCDesiredCapacitance * 1.05 && dblMMCCapacitanceCalculated >= dblMMCDesiredCapacitance * .95)
                        {
                            MMCOutputCapacitance.Background = new BrushConverter().ConvertFromString("#6685ff") as SolidColorBrush;
                        }
                        else if (dblMMCCapacitanceCalculated <= dblMMCDesiredCapacitance * 1.1 && dblMMCCapacitanceCalculated >= dblMMCDesiredCapacitance * .9)
                        {
                            MMCOutputCapacitance.Background = new BrushConverter().ConvertFromString("#99adff") as SolidColorBrush;
                        }
                        else if (dblMMCCapacitanceCalculated <= dblMMCDesiredCapacitance * 1.2 && dblMMCCapacitanceCalculated >= dblMMCDesiredCapacitance * .8)
                        {
                            MMCOutputCapacitance.Background = new BrushConverter().ConvertFromString("#ccd6ff") as SolidColorBrush;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the primary-coil table. For each turn from 1 to 100 it computes the slanted
        /// winding width, that width's horizontal and vertical projections, the outer diameter, the
        /// height, the running wire length and the inductance. It then shows 25 of those turns,
        /// chosen by the selected range option. Lengths are in inches and the incline angle is in
        /// degrees.
        /// </summary>
        private void PrimaryCoilParametersCalc()
        {
            // These running results are fields shared with the helpers. The wire length
            // accumulates across turns, so it must start at zero on each call.
            dblPrimaryCoilHypotenuseCalc = 0;
            dblPrimaryCoilAdjacentSideCalc = 0;
            dblPrimaryCoilDiameterCalc = 0;
            dblPrimaryCoilHeightCalc = 0;
            dblPrimaryCoilAccumulatedWireLengthCalc = 0;
            dblPrimaryCoilInductanceCalc = 0;

            // Cleared before the input checks, so invalid input leaves an empty table rather than
            // stale rows.
            ClearPrimaryCalcOutput();

            // A zero wire size or spacing would give every turn a zero width, so nothing is
            // computed.
            if (dblPrimaryCoilWireDiameterCalc == 0 || dblPrimaryCoilWireSpacingCalc == 0)
            {
                return;
            }

            // A zero centre-hole diameter is likewise treated as missing input.
            if (dblPrimaryCoilHoleDiameterCalc == 0)
            {
                return;
            }

            // Index of the next output row. It advances only when a turn is displayed, so rows
            // fill 0 to 24 without gaps.
            int intCalcCounter = 0;
            // Every turn from 1 to 100 is computed even when fewer are shown. The accumulated wire
            // length adds one turn's circumference per iteration, so skipping turns would make it
            // wrong.
            for (int intTurn = 1; intTurn <= 100; intTurn++)
            {
                dblPrimaryCoilHypotenuseCalc = CalculatePrimaryCoilHypotenuse(dblPrimaryCoilWireDiameterCalc, dblPrimaryCoilWireSpacingCalc, intTurn);
                dblPrimaryCoilAdjacentSideCalc = CalculatePrimaryCoilAdjacentSide(dblPrimaryCoilWireDiameterCalc, dblPrimaryCoilWireSpacingCalc, dblPrimaryCoilInclineAngleCalc, intTurn);
                dblPrimaryCoilDiameterCalc = CalculatePrimaryCoilDiameter(dblPrimaryCoilAdjacentSideCalc, dblPrimaryCoilHoleDiameterCalc);
                dblPrimaryCoilHeightCalc = CalculatePrimaryCoilHeight(dblPrimaryCoilWireDiameterCalc, dblPrimaryCoilAdjacentSideCalc, dblPrimaryCoilInclineAngleCalc);
                // Adds this turn's circumference to the previous total. With 0.25 in wire, 0.25 in
                // spacing, a 0° incline and a 6 in hole, turn 1 has a 7 in diameter and adds 7π/12
                // ≈ 1.83 ft. Turn 2 has an 8 in diameter and brings the total to about 3.93 ft.
                dblPrimaryCoilAccumulatedWireLengthCalc = CalculatePrimaryCoilAccumulatedWireLength(dblPrimaryCoilDiameterCalc, dblPrimaryCoilAccumulatedWireLengthCalc);
                dblPrimaryCoilInductanceCalc = CalculatePrimaryCoilInductance(dblPrimaryCoilHoleDiameterCalc, dblPrimaryCoilHypotenuseCalc, intTurn, dblPrimaryCoilWireDiameterCalc, dblPrimaryCoilHeightCalc, dblPrimaryCoilInclineAngleCalc);
                // Converts to cm and m only to format the labels, then multiplies back to inches
                // and feet so the next turn keeps accumulating in imperial units. The paired
                // factors are reciprocals: 2.54 × 0.3937 and 0.3048 × 3.2808 are both about 1.
                if (bolMetric == true)
                {
                    dblPrimaryCoilDiameterCalc = dblPrimaryCoilDiameterCalc * 2.54;
                    dblPrimaryCoilHeightCalc = dblPrimaryCoilHeightCalc * 2.54;
                    dblPrimaryCoilAccumulatedWireLengthCalc = dblPrimaryCoilAccumulatedWireLengthCalc * 0.3048;
                    strPrimaryCoilDiameterCalc = FormatOutputLabel(dblPrimaryCoilDiameterCalc, "cm");
                    strPrimaryCoilHeightCalc = FormatOutputLabel(dblPrimaryCoilHeightCalc, "cm");
                    strPrimaryCoilAccumulatedWireLengthCalc = FormatOutputLabel(dblPrimaryCoilAccumulatedWireLengthCalc, "m");
                    dblPrimaryCoilDiameterCalc = dblPrimaryCoilDiameterCalc * 0.393700787;
                    dblPrimaryCoilHeightCalc = dblPrimaryCoilHeightCalc * 0.393700787;
                    dblPrimaryCoilAccumulatedWireLengthCalc = dblPrimaryCoilAccumulatedWireLengthCalc * 3.2808399;
                }
                else
                {
                    strPrimaryCoilDiameterCalc = FormatOutputLabel(dblPrimaryCoilDiameterCalc, "in");
                    strPrimaryCoilHeightCalc = FormatOutputLabel(dblPrimaryCoilHeightCalc, "in");
                    strPrimaryCoilAccumulatedWireLengthCalc = FormatOutputLabel(dblPrimaryCoilAccumulatedWireLengthCalc, "ft");
                }

                // An unset (null) option counts as checked. Each range yields exactly 25 rows,
                // matching the 25 label rows: even turns 2 to 50, multiples of 4 from 4 to 100, or
                // turns 1 to 25 when neither option is chosen.
                if (optPrimaryCalc50Turns.IsChecked ?? true)
                {
                    if (intTurn % 2 == 0 && intTurn <= 50)
                    {
                        PopulatePrimaryCalcOutput(dblPrimaryCoilInductanceCalc, intTurn, intCalcCounter, strPrimaryCoilDiameterCalc, strPrimaryCoilHeightCalc, strPrimaryCoilAccumulatedWireLengthCalc, dblDesiredInductance);
                        intCalcCounter = intCalcCounter + 1;
                    }
                }
                else
                {
                    if (optPrimaryCalc100Turns.IsChecked ?? true)
                    {
                        if (intTurn % 4 == 0)
                        {
                            PopulatePrimaryCalcOutput(dblPrimaryCoilInductanceCalc, intTurn, intCalcCounter, strPrimaryCoilDiameterCalc, strPrimaryCoilHeightCalc, strPrimaryCoilAccumulatedWireLengthCalc, dblDesiredInductance);
                            intCalcCounter = intCalcCounter + 1;
                        }
                    }
                    else
                    {
                        if (intTurn <= 25)
                        {
                            PopulatePrimaryCalcOutput(dblPrimaryCoilInductanceCalc, intTurn, intCalcCounter, strPrimaryCoilDiameterCalc, strPrimaryCoilHeightCalc, strPrimaryCoilAccumulatedWireLengthCalc, dblDesiredInductance);
                            intCalcCounter = intCalcCounter + 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes one row of the primary table and colours it by how close its inductance is to the
        /// desired value. It does not reset colours itself; it relies on ClearPrimaryCalcOutput
        /// having whitened the row first.
        /// </summary>
        private void PopulatePrimaryCalcOutput(double dblPrimaryCoilInductanceCalc, int Turn, int intRow, string strPrimaryCoilDiameterCalc, string strPrimaryCoilHeightCalc, string strPrimaryCoilAccumulatedWireLengthCalc, double dblDesiredInductance)
        {
            PrimaryCalcOutputTurn = (Label)this.FindName("lblPrimaryCalcTurn" + intRow.ToString());
            PrimaryCalcOutputDiameter = (Label)this.FindName("lblPrimaryCalcDiameter" + intRow.ToString());
            PrimaryCalcOutputHeight = (Label)this.FindName("lblPrimaryCalcHeight" + intRow.ToString());
            PrimaryCalcOutputLength = (Label)this.FindName("lblPrimaryCalcLength" + intRow.ToString());
            PrimaryCalcOutputInductance = (Label)this.FindName("lblPrimaryCalcInductance" + intRow.ToString());

            // The three bands are separate ifs ordered from widest to narrowest, so a tighter band
            // overwrites a wider one. Against a target of 1000, a value of 1000 ends up darkest
            // blue and 1150 keeps the lightest blue.
            if (dblPrimaryCoilInductanceCalc <= dblDesiredInductance * 1.2 && dblPrimaryCoilInductanceCalc >= dblDesiredInductance * .8)
            {
                PrimaryCalcOutputTurn.Background = new BrushConverter().ConvertFromString("#ccd6ff") as SolidColorBrush;
                PrimaryCalcOutputDiameter.Background = new BrushConverter().ConvertFromString("#ccd6ff") as SolidColorBrush;
                PrimaryCalcOutputHeight.Background = new BrushConverter().ConvertFromString("#ccd6ff") as SolidColorBrush;
                PrimaryCalcOutputLength.Background = new BrushConverter().ConvertFromString("#ccd6ff") as SolidColorBrush;
                PrimaryCalcOutputInductance.Background = new BrushConverter().ConvertFromString("#ccd6ff") as SolidColorBrush;
            }

            if (dblPrimaryCoilInductanceCalc <= dblDesiredInductance * 1.1 && dblPrimaryCoilInductanceCalc >= dblDesiredInductance * .9)
            {
                PrimaryCalcOutputTurn.Background = new BrushConverter().ConvertFromString("#99adff") as SolidColorBrush;
                PrimaryCalcOutputDiameter.Background = new BrushConverter().ConvertFromString("#99adff") as SolidColorBrush;
                PrimaryCalcOutputHeight.Background = new BrushConverter().ConvertFromString("#99adff") as SolidColorBrush;
                PrimaryCalcOutputLength.Background = new BrushConverter().ConvertFromString("#99adff") as SolidColorBrush;
                PrimaryCalcOutputInductance.Background = new BrushConverter().ConvertFromString("#99adff") as SolidColorBrush;
            }

            if (dblPrimaryCoilInductanceCalc <= dblDesiredInductance * 1.05 && dblPrimaryCoilInductanceCalc >= dblDesiredInductance * .95)
            {
                PrimaryCalcOutputTurn.Background = new BrushConverter().ConvertFromString("#6685ff") as SolidColorBrush;
                PrimaryCalcOutputDiameter.Background = new BrushConverter().ConvertFromString("#6685ff") as SolidColorBrush;
                PrimaryCalcOutputHeight.Background = new BrushConverter().ConvertFromString("#6685ff") as SolidColorBrush;
                PrimaryCalcOutputLength.Background = new BrushConverter().ConvertFromString("#6685ff") as SolidColorBrush;
                PrimaryCalcOutputInductance.Background = new BrushConverter().ConvertFromString("#6685ff") as SolidColorBrush;
            }

            // The band tests above use the raw µH value, and only the displayed text switches
            // unit. A value of 1500 is divided to 1.5 and formatted with mH.
            if (dblPrimaryCoilInductanceCalc >= 1000)
            {
                dblPrimaryCoilInductanceCalc = dblPrimaryCoilInductanceCalc / 1000;
                strPrimaryCoilInductanceCalc = FormatOutputLabel(dblPrimaryCoilInductanceCalc, "mH");
            }
            else
            {
                strPrimaryCoilInductanceCalc = FormatOutputLabel(dblPrimaryCoilInductanceCalc, "uH");
            }

            PrimaryCalcOutputTurn.Content = Turn;
            PrimaryCalcOutputDiameter.Content = strPrimaryCoilDiameterCalc;
            PrimaryCalcOutputHeight.Content = strPrimaryCoilHeightCalc;
            PrimaryCalcOutputLength.Content = strPrimaryCoilAccumulatedWireLengthCalc;
            PrimaryCalcOutputInductance.Content = strPrimaryCoilInductanceCalc;

            // Applied after the band colours, so the grey stripe on rows 4, 9, 14, 19 and 24
            // replaces any highlight there.
            if ((intRow + 2) % 5 == 1)
            {
                PrimaryCalcOutputTurn.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                PrimaryCalcOutputDiameter.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                PrimaryCalcOutputHeight.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                PrimaryCalcOutputLength.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                PrimaryCalcOutputInductance.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
            }
        }
        /// <summary>
        /// Blanks and whitens all 25 rows (indices 0 to 24) of the five primary output columns.
        /// Every named label must exist, or FindName returns null and the assignment throws.
        /// </summary>
        private void ClearPrimaryCalcOutput()
        {
            for (int intCalcOutputCounter = 0; intCalcOutputCounter <= 24; intCalcOutputCounter++)
            {
                PrimaryCalcOutputTurn = (Label)this.FindName("lblPrimaryCalcTurn" + intCalcOutputCounter.ToString());
                PrimaryCalcOutputTurn.Content = "";
                PrimaryCalcOutputDiameter = (Label)this.FindName("lblPrimaryCalcDiameter" + intCalcOutputCounter.ToString());
                PrimaryCalcOutputDiameter.Content = "";
                PrimaryCalcOutputHeight = (Label)this.FindName("lblPrimaryCalcHeight" + intCalcOutputCounter.ToString());
                PrimaryCalcOutputHeight.Content = "";
                PrimaryCalcOutputLength = (Label)this.FindName("lblPrimaryCalcLength" + intCalcOutputCounter.ToString());
                PrimaryCalcOutputLength.Content = "";
                PrimaryCalcOutputInductance = (Label)this.FindName("lblPrimaryCalcInductance" + intCalcOutputCounter.ToString());
                PrimaryCalcOutputInductance.Content = "";

                PrimaryCalcOutputTurn.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                PrimaryCalcOutputDiameter.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                PrimaryCalcOutputHeight.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                PrimaryCalcOutputLength.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                PrimaryCalcOutputInductance.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
            }
        }
        /// <summary>
        /// Slanted width of the winding after a given number of turns. Each turn takes one wire
        /// diameter plus one gap, so 10 turns of 0.25 in wire with 0.25 in spacing span 5 in.
        /// </summary>
        private double CalculatePrimaryCoilHypotenuse(double dblPrimaryCoilWireDiameter, double dblPrimaryCoilWireSpacing, int Turn)
        {

            return (dblPrimaryCoilWireDiameter + dblPrimaryCoilWireSpacing) * Turn;
        }
        /// <summary>
        /// Horizontal projection of that slanted width, with the angle converted from degrees to
        /// radians. At 0° it equals the full width, and at 60° it is half of it.
        /// </summary>
        private double CalculatePrimaryCoilAdjacentSide(double dblPrimaryCoilWireDiameter, double dblPrimaryCoilWireSpacing, double dblPrimaryCoilInclineAngle, int Turn)
        {
            double dblAdjacentSide = (dblPrimaryCoilWireDiameter + dblPrimaryCoilWireSpacing) * Turn;
            return dblAdjacentSide * Math.Cos((Math.PI / 180) * dblPrimaryCoilInclineAngle);
        }
        /// <summary>
        /// Outer diameter: the horizontal width is added on both sides of the centre hole, so 5 in
        /// on each side of a 6 in hole gives 16 in.
        /// </summary>
        private double CalculatePrimaryCoilDiameter(double dblPrimaryCoilAdjacentSide, double dblPrimaryCoilHoleDiameter)
        {

            return dblPrimaryCoilAdjacentSide * 2 + dblPrimaryCoilHoleDiameter;
        }
        /// <summary>
        /// Height is one wire diameter plus the vertical rise, adjacent × tan(angle). At 0° it is
        /// just the wire diameter.
        /// </summary>
        private double CalculatePrimaryCoilHeight(double dblPrimaryCoilWireDiameter, double dblPrimaryCoilAdjacentSide, double dblPrimaryCoilInclineAngle)
        {

            return dblPrimaryCoilWireDiameter + dblPrimaryCoilAdjacentSide * Math.Tan((Math.PI / 180) * dblPrimaryCoilInclineAngle);
        }
        /// <summary>
        /// π × diameter is the circumference in inches. Dividing by 12 gives feet, which are added
        /// to the running total passed in.
        /// </summary>
        private double CalculatePrimaryCoilAccumulatedWireLength(double dblPrimaryCoilDiameter, double dblPrimaryCoilAccumulatedWireLength)
        {
            double dblCoilTurnLength = dblPrimaryCoilDiameter * Math.PI / 12;
            return dblCoilTurnLength + dblPrimaryCoilAccumulatedWireLength;
        }
        /// <summary>
        /// Blends two Wheeler approximations by incline angle: the flat-spiral form at 0° and the
        /// solenoid form at 90°, weighted linearly in between. Inputs are in inches and the result
        /// is in µH, the unit PopulatePrimaryCalcOutput uses.
        /// </summary>
        private double CalculatePrimaryCoilInductance(double dblPrimaryCoilHoleDiameter, double dblPrimaryCoilHypotenuse, int Turn, double dblPrimaryCoilWireDiameter, double dblPrimaryCoilHeight, double dblPrimaryCoilInclineAngle)
        {
            // Wheeler Formula
            double dblPrimaryCoilMeanRadius = dblPrimaryCoilHoleDiameter / 2 + dblPrimaryCoilHypotenuse / 2;
            // Flat spiral: r²N²/(8r + 11w), where r is the mean radius (hole radius plus half the
            // width) and w is the width. A 6 in hole, a 5 in width and 10 turns give r = 5.5 and
            // 30.25 × 100 / (44 + 55) ≈ 30.6 µH.
            double dblWheelerNumerator = Math.Pow(dblPrimaryCoilMeanRadius, 2) * Math.Pow(Turn, 2);
            double dblWheelerDenominator = 8 * dblPrimaryCoilMeanRadius + 11 * dblPrimaryCoilHypotenuse;
            double dblWheelerFormula = dblWheelerNumerator / dblWheelerDenominator;

            // Wheeler for 90 deg coil
            double dblPrimaryCoilRadius90Deg = dblPrimaryCoilHoleDiameter / 2 + dblPrimaryCoilWireDiameter / 2;
            // Solenoid form r²N²/(9r + 10h), where r runs to the centre of the innermost wire and
            // h is the coil height.
            double dblWheelerFormula90Deg = Math.Pow((Turn * dblPrimaryCoilRadius90Deg), 2) / (9 * dblPrimaryCoilRadius90Deg + 10 * dblPrimaryCoilHeight);

            // Wheeler for Incline Angle
            double dblPrimaryCoilInclineFactor = .01 * (dblPrimaryCoilInclineAngle * 1.1111111111);
            // The solenoid weight is angle/90 (angle × 1.111.../100), and this line gives 1 minus
            // it. At 0° only the flat-spiral result counts, at 90° only the solenoid result, and
            // 30° mixes one third solenoid with two thirds flat. Angles outside 0 to 90 push the
            // weights outside 0 to 1.
            double dblPrimaryCoilNonInclineFactor = (100 - dblPrimaryCoilInclineFactor * 100) * .01;
            dblWheelerFormula90Deg = dblWheelerFormula90Deg * dblPrimaryCoilInclineFactor + dblWheelerFormula * dblPrimaryCoilNonInclineFactor;

            return dblWheelerFormula90Deg;
        }
        /// <summary>
        /// Builds the secondary-coil table for 25 evenly spaced turn counts. It first derives the
        /// wire size from the AWG gauge. For each count it then computes winding height, wire
        /// length, weight, inductance, self-capacitance, resonant frequency and DC resistance. It
        /// also computes the extra capacitance that, by the shown formula, brings resonance to the
        /// wire's quarter-wave frequency. The form diameter is in inches.
        /// </summary>
        private void SecondaryCoilParametersCalc()
        {
            // Called before the input check, so it runs even when the method returns early.
            ClearSecondaryCalcOutput();

            // An AWG of 0 is treated as no entry, so gauge 0 wire cannot be calculated.
            if (dblSecondaryWireAwgCalc == 0 || dblSecondaryCoilFormDiameterCalc == 0)
            {
                return;
            }

            int intCalcCounter = 0;
            int intTurnIncrement = 0;
            int intMaxTurns = 0;
            double dblSecondaryCoilHeight = 0;
            double dblSecondaryWireLength = 0;
            double dblSecondaryWireWeight = 0;
            double dblSecondaryDistributedCapacitance = 0;
            double dblSecondaryInductance = 0;
            double dblSecondaryQuarterWaveFrequency = 0;
            double dblSecondaryActiveCapacitance = 0;
            double dblSecondaryResonateF = 0;
            double dblSecondaryHeightWidthRatio = 0;
            double dblSecondaryOptimumTopLoadCap = 0;
            double dblSecondaryWireDiameterCalc = 0;
            double dblSecondaryMagnetWireDiameterCalc = 0;
            double dblSecondaryResistance = 0;

            // AWG diameter in inches: 0.005 × 92^((36 − n)/39). AWG 36 gives 0.005 in and AWG 24
            // gives about 0.0201 in.
            dblSecondaryWireDiameterCalc = Math.Pow(92, (36 - dblSecondaryWireAwgCalc) / 39.0) * .005;

            // Adds 0.0014 in to the bare diameter. This larger diameter sets the winding height,
            // while the bare diameter is still used for weight and resistance.
            dblSecondaryMagnetWireDiameterCalc = dblSecondaryWireDiameterCalc + .0014;

            // A null option counts as checked. Each option steps so that exactly 25 rows are
            // produced: 40 to 1000 by 40, 60 to 1500 by 60, or 80 to 2000 by 80.
            if (optSecondaryCalc1000Turns.IsChecked ?? true)
            {
                intTurnIncrement = 40;
                intMaxTurns = 1000;
            }
            else
            {
                if (optSecondaryCalc1500Turns.IsChecked ?? true)
                {
                    intTurnIncrement = 60;
                    intMaxTurns = 1500;
                }
                else
                {
                    intTurnIncrement = 80;
                    intMaxTurns = 2000;
                }
            }
            for (int intTurn = intTurnIncrement; intTurn <= intMaxTurns; intTurn = intTurn + intTurnIncrement)
            {
                // Wire length in feet is turns × form circumference in inches / 12, so 1000 turns
                // on a 4 in form give about 1047 ft.
                dblSecondaryWireLength = intTurn * (dblSecondaryCoilFormDiameterCalc * Math.PI) / 12;
                if (dblSecondaryWireLength != 0)
                {
                    // Cross-section area in square inches times length in feet, scaled by 3.86 to
                    // the value shown in lbs.
                    dblSecondaryWireWeight = Math.PI * Math.Pow(dblSecondaryWireDiameterCalc / 2, 2) * dblSecondaryWireLength * 3.86;
                }

                if (dblSecondaryMagnetWireDiameterCalc != 0)
                {
                    // Close-wound length stretched by 1.0526, which equals dividing by 0.95. AWG
                    // 24 gives about 0.0215 in × 1000 turns × 1.0526 ≈ 22.6 in.
                    dblSecondaryCoilHeight = dblSecondaryMagnetWireDiameterCalc * intTurn * 1.0526;
                }

                if ((dblSecondaryCoilHeight != 0) && (dblSecondaryCoilFormDiameterCalc != 0))
                {
                    dblSecondaryHeightWidthRatio = dblSecondaryCoilHeight / dblSecondaryCoilFormDiameterCalc;
                }
                if ((dblSecondaryCoilHeight != 0) && (dblSecondaryCoilFormDiameterCalc != 0))
                {
                    // Self-capacitance in pF from height h and radius r: 0.29h + 0.41r +
                    // 1.94√(r³/h).
                    dblSecondaryDistributedCapacitance = .29 * dblSecondaryCoilHeight + .41 * (dblSecondaryCoilFormDiameterCalc / 2) + 1.94 * Math.Sqrt(Math.Pow(dblSecondaryCoilFormDiameterCalc / 2, 3) / dblSecondaryCoilHeight);
                }
                if ((dblSecondaryCoilFormDiameterCalc != 0) && (dblSecondaryCoilHeight != 0))
                {
                    // Wheeler solenoid formula r²N²/(9r + 10h) in µH, scaled by 0.001 to the mH
                    // shown in the table.
                    dblSecondaryInductance = (Math.Pow(intTurn, 2) * Math.Pow((dblSecondaryCoilFormDiameterCalc / 2), 2) / (9 * (dblSecondaryCoilFormDiameterCalc / 2) + 10 * dblSecondaryCoilHeight)) * .001;
                }
                if ((dblSecondaryWireLength != 0) && (dblSecondaryInductance != 0) && (dblSecondaryDistributedCapacitance != 0))
                {
                    // 1/(length/k)/4 equals k/(4 × length), so doubling the wire length halves
                    // this frequency.
                    dblSecondaryQuarterWaveFrequency = 1 / (dblSecondaryWireLength / 9.8208E+08) / 4;
                    // Inverts f = 1/(2π√(LC)) to get the capacitance that resonates with this
                    // inductance at the quarter-wave frequency, with the shown scale factors
                    // applied to L and to the result.
                    dblSecondaryActiveCapacitance = (1 / ((4 * Math.Pow(Math.PI, 2)) * Math.Pow(dblSecondaryQuarterWaveFrequency, 2) * (dblSecondaryInductance / 1000000))) * 1000000000;
                    // The coil's own capacitance is subtracted to leave the suggested top load,
                    // and a negative result is clamped to 0.
                    dblSecondaryOptimumTopLoadCap = dblSecondaryActiveCapacitance - dblSecondaryDistributedCapacitance;
                    if (dblSecondaryOptimumTopLoadCap <= 0)
                    {
                        dblSecondaryOptimumTopLoadCap = 0;
                    }
                }
                if ((dblSecondaryInductance != 0) && (dblSecondaryActiveCapacitance != 0))
                {
                    // Resonant frequency from the same inductance and capacitance, with the unit
                    // factors shown. The display below switches label at 1000.
                    dblSecondaryResonateF = 1 / (2 * Math.PI * Math.Sqrt((dblSecondaryInductance * .001) * (dblSecondaryActiveCapacitance * .000001)));
                }
                if ((dblSecondaryWireDiameterCalc != 0) && (dblSecondaryWireLength != 0))
                {
                    // Cross-section in square inches converted to square metres (1 in² =
                    // 0.00064516 m²).
                    dblSecondaryResistance = (Math.PI * Math.Pow(dblSecondaryWireDiameterCalc / 2, 2)) * 0.00064516;
                    // R = ρL/A with ρ = 1.68E-08 Ω·m and the length converted from feet to metres.
                    dblSecondaryResistance = (1.68E-08 * (dblSecondaryWireLength * 0.3048)) / dblSecondaryResistance;
                }

                // Converts to cm, m and g only to build the labels, then back to inches, feet and
                // pounds, the same round trip as in the primary table.
                if (bolMetric == true)
                {
                    dblSecondaryCoilHeight = dblSecondaryCoilHeight * 2.54;
                    dblSecondaryWireLength = dblSecondaryWireLength * 0.3048;
                    dblSecondaryWireWeight = dblSecondaryWireWeight * 453.59237;
                    strSecondaryCoilWindingHeightCalc = FormatOutputLabel(dblSecondaryCoilHeight, "cm");
                    strSecondaryWireLengthCalc = FormatOutputLabel(dblSecondaryWireLength, "m");
                    strSecondaryCoilWireWeightCalc = FormatOutputLabel(dblSecondaryWireWeight, "g");
                    dblSecondaryCoilHeight = dblSecondaryCoilHeight * 0.393700787;
                    dblSecondaryWireLength = dblSecondaryWireLength * 3.2808399;
                    dblSecondaryWireWeight = dblSecondaryWireWeight * 0.00220462;
                }
                else
                {
                    strSecondaryCoilWindingHeightCalc = FormatOutputLabel(dblSecondaryCoilHeight, "in");
                    strSecondaryWireLengthCalc = FormatOutputLabel(dblSecondaryWireLength, "ft");
                    strSecondaryCoilWireWeightCalc = FormatOutputLabel(dblSecondaryWireWeight, "lbs");
                }
                strSecondaryCoilInductanceCalc = FormatOutputLabel(dblSecondaryInductance, "mH");
                strSecondaryCoilCapacitanceCalc = FormatOutputLabel(dblSecondaryDistributedCapacitance, "pF");
                strOptimumTopLoadCapCalc = FormatOutputLabel(dblSecondaryOptimumTopLoadCap, "pF");
                // Values of 1000 or more are divided by 1000 and shown with the larger unit label.
                if (dblSecondaryResonateF >= 1000)
                {
                    strSecondaryResonateFCalc = FormatOutputLabel(dblSecondaryResonateF / 1000, "MH");
                }
                else
                {
                    strSecondaryResonateFCalc = FormatOutputLabel(dblSecondaryResonateF, "kH");
                }
                strSecondaryHeightWidthRatioCalc = FormatOutputLabel(dblSecondaryHeightWidthRatio, "");
                strSecondaryWireResistanceCalc = FormatOutputLabel(dblSecondaryResistance, "Ω");
                SecondaryCalcOutputTurn = (Label)this.FindName("lblSecondaryCalcTurn" + intCalcCounter.ToString());
                SecondaryCalcOutputTurn.Content = intTurn;
                SecondaryCalcOutputHeight = (Label)this.FindName("lblSecondaryCalcHeight" + intCalcCounter.ToString());
                SecondaryCalcOutputHeight.Content = strSecondaryCoilWindingHeightCalc;
                SecondaryCalcOutputWireLength = (Label)this.FindName("lblSecondaryCalcWireLength" + intCalcCounter.ToString());
                SecondaryCalcOutputWireLength.Content = strSecondaryWireLengthCalc;
                SecondaryCalcOutputWireWeight = (Label)this.FindName("lblSecondaryCalcWireWeight" + intCalcCounter.ToString());
                SecondaryCalcOutputWireWeight.Content = strSecondaryCoilWireWeightCalc;
                SecondaryCalcOutputInductance = (Label)this.FindName("lblSecondaryCalcInductance" + intCalcCounter.ToString());
                SecondaryCalcOutputInductance.Content = strSecondaryCoilInductanceCalc;
                SecondaryCalcOutputCapacitance = (Label)this.FindName("lblSecondaryCalcCapacitance" + intCalcCounter.ToString());
                SecondaryCalcOutputCapacitance.Content = strSecondaryCoilCapacitanceCalc;
                SecondaryCalcOutputOptimumTopLoad = (Label)this.FindName("lblSecondaryCalcOptimumTopLoad" + intCalcCounter.ToString());
                SecondaryCalcOutputOptimumTopLoad.Content = strOptimumTopLoadCapCalc;
                SecondaryCalcOutputResonateF = (Label)this.FindName("lblSecondaryCalcResonateF" + intCalcCounter.ToString());
                SecondaryCalcOutputResonateF.Content = strSecondaryResonateFCalc;
                SecondaryCalcOutputHW = (Label)this.FindName("lblSecondaryCalcHW" + intCalcCounter.ToString());
                // The ratio is shown as height to diameter, for example 4.5:1.
                SecondaryCalcOutputHW.Content = strSecondaryHeightWidthRatioCalc + ":1";
                SecondaryCalcOutputResistance = (Label)this.FindName("lblSecondaryResistance" + intCalcCounter.ToString());
                SecondaryCalcOutputResistance.Content = strSecondaryWireResistanceCalc;

                // Grey stripe on rows 4, 9, 14, 19 and 24.
                if ((intCalcCounter + 2) % 5 == 1)
                {
                    SecondaryCalcOutputTurn.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                    SecondaryCalcOutputHeight.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                    SecondaryCalcOutputWireLength.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                    SecondaryCalcOutputWireWeight.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                    SecondaryCalcOutputInductance.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                    SecondaryCalcOutputCapacitance.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                    SecondaryCalcOutputOptimumTopLoad.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                    SecondaryCalcOutputResonateF.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                    SecondaryCalcOutputHW.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;
                    SecondaryCalcOutputResistance.Background = new BrushConverter().ConvertFromString("#e5e5e5") as SolidColorBrush;

                }

                // A ratio of 3 or less, or 6 or more, turns the ratio cell light pink. The next
                // test overrides that with a stronger pink at 2 or less, or 7 or more. So 4.5
                // stays unmarked, 2.5 is light pink and 1.5 is pink, and both colours replace the
                // grey stripe for that cell.
                if ((dblSecondaryHeightWidthRatio != 0) && ((dblSecondaryHeightWidthRatio <= 3) || (dblSecondaryHeightWidthRatio >= 6)))
                {
                    SecondaryCalcOutputHW.Background = new BrushConverter().ConvertFromString("#f5dade") as SolidColorBrush;
                }

                if ((dblSecondaryHeightWidthRatio != 0) && ((dblSecondaryHeightWidthRatio <= 2) || (dblSecondaryHeightWidthRatio >= 7)))
                {
                    SecondaryCalcOutputHW.Background = Brushes.Pink;
                }

                // Advances to the next label row. With 25 turn counts, the last row used is index
                // 24.
                intCalcCounter = intCalcCounter + 1;
            }
        }
    }
}
