/*
 * Finds the primary coil tap by raising the turn count from 1 and recomputing the coil geometry
 * and inductance at each step, stopping when the inductance first exceeds the needed primary
 * inductance. The per-turn helpers write shared dbl fields. The accumulated wire length is passed
 * back into its own helper on each turn, so every running value is reset before the loop starts.
 * Results go into string fields that DisplayOutput renders, and a blank string hides its line.
 */
namespace TeslaMap9._0._0
{
    public partial class MainWindow
    {
        private void PrimaryCoilParameters()
        {
            dblPrimaryCoilHypotenuse = 0;
            dblPrimaryCoilAdjacentSide = 0;
            dblPrimaryCoilDiameter = 0;

            dblPrimaryCoilHeight = 0;
            dblPrimaryCoilAccumulatedWireLength = 0;
            dblPrimaryCoilInductance = 0;
            bolTapped = false;

            // A zero here means the coil geometry is unknown, so the tap outputs are blanked and
            // shown without running the loop.
            if (dblPrimaryCoilWireDiameter == 0 || dblPrimaryCoilWireSpacing == 0 || dblPrimaryCoilHoleDiameter == 0)
            {
                strPrimaryCoilTapTurn = "";
                strPrimaryDiameterAtTap = "";
                strPrimaryHeightAtTap = "";
                strPrimaryWireLengthAtTap = "";
                DisplayOutput();
                return;
            }

            // Turns 1 through 199 are tried. When the needed inductance is zero the loop never
            // breaks, and the fields end up holding the turn-199 values.
            for (int intPrimaryCoilTurns = 1; intPrimaryCoilTurns < 200; intPrimaryCoilTurns++)
            {
                dblPrimaryCoilHypotenuse = CalculatePrimaryCoilHypotenuse(dblPrimaryCoilWireDiameter, dblPrimaryCoilWireSpacing, intPrimaryCoilTurns);
                dblPrimaryCoilAdjacentSide = CalculatePrimaryCoilAdjacentSide(dblPrimaryCoilWireDiameter, dblPrimaryCoilWireSpacing, dblPrimaryCoilInclineAngle, intPrimaryCoilTurns);
                dblPrimaryCoilDiameter = CalculatePrimaryCoilDiameter(dblPrimaryCoilAdjacentSide, dblPrimaryCoilHoleDiameter);
                dblPrimaryCoilHeight = CalculatePrimaryCoilHeight(dblPrimaryCoilWireDiameter, dblPrimaryCoilAdjacentSide, dblPrimaryCoilInclineAngle);
                dblPrimaryCoilAccumulatedWireLength = CalculatePrimaryCoilAccumulatedWireLength(dblPrimaryCoilDiameter, dblPrimaryCoilAccumulatedWireLength);
                dblPrimaryCoilInductance = CalculatePrimaryCoilInductance(dblPrimaryCoilHoleDiameter, dblPrimaryCoilHypotenuse, intPrimaryCoilTurns, dblPrimaryCoilWireDiameter, dblPrimaryCoilHeight, dblPrimaryCoilInclineAngle);

                if (dblPrimaryCoilInductance > dblNeededPrimaryInductance && dblNeededPrimaryInductance != 0 && bolTapped == false)
                {
                    // The tap lies between the previous turn and the turn that crossed the target,
                    // so crossing at turn 7 gives "6 - 7".
                    string strStartTurn = (intPrimaryCoilTurns - 1).ToString("N0");
                    string strEndTurn = intPrimaryCoilTurns.ToString("N0");
                    strPrimaryCoilTapTurn = $"{strStartTurn} - {strEndTurn}";
                    bolTapped = true;

                    if (bolMetric == true)
                    {
                        // Values are converted to centimetres and metres only to build the labels,
                        // then multiplied back, so the fields keep inch and foot values.
                        dblPrimaryCoilDiameter *= 2.54;
                        dblPrimaryCoilHeight *= 2.54;
                        dblPrimaryCoilAccumulatedWireLength *= 0.3048;

                        strPrimaryDiameterAtTap = dblPrimaryCoilDiameter.ToString("N2") + " cm";
                        strPrimaryHeightAtTap = dblPrimaryCoilHeight.ToString("N2") + " cm";
                        strPrimaryWireLengthAtTap = dblPrimaryCoilAccumulatedWireLength.ToString("N1") + " m";

                        dblPrimaryCoilDiameter *= 0.393700787;
                        dblPrimaryCoilHeight *= 0.393700787;
                        dblPrimaryCoilAccumulatedWireLength *= 3.2808399;
                    }
                    else
                    {
                        strPrimaryDiameterAtTap = dblPrimaryCoilDiameter.ToString("N2") + " in";
                        strPrimaryHeightAtTap = dblPrimaryCoilHeight.ToString("N2") + " in";
                        strPrimaryWireLengthAtTap = dblPrimaryCoilAccumulatedWireLength.ToString("N1") + " ft";
                    }

                    break;
                }

            }

            if (bolTapped == false)
                strPrimaryCoilTapTurn = "Greater than 200 turns";

            // Without a positive top-load capacitance or needed inductance the tap text is
            // cleared, and the check below then blanks the dimensions too.
            if (dblTopLoadCapacitance <= 0 || dblNeededPrimaryInductance <= 0)
                strPrimaryCoilTapTurn = "";

            if (bolTapped == false || strPrimaryCoilTapTurn == "")
            {
                strPrimaryDiameterAtTap = "";
                strPrimaryHeightAtTap = "";
                strPrimaryWireLengthAtTap = "";
            }

            DisplayOutput();
        }

    }
}
