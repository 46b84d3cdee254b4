/*
 * Keeps the window's numeric inputs, unit labels and menus in step with the design values held in
 * fields. Each text box's TextChanged handler parses its text through NumberValidation into a
 * matching field. Some handlers then check the value against a related box with ValidateDesign and
 * SetBackgroundColor. Each handler then reruns the calculation routines that depend on the value.
 * The Standard and Metric menu items rescale the text of the length and area boxes, relabel the
 * units and refresh the outputs; because writing a box's Text raises its TextChanged event, each
 * rescaled box also reruns its own handler. Shared state includes the bolMetric flag, the
 * strMessageLog string that gathers status and error lines, and bolNull, one flag passed by
 * reference for inputs whose error state is not kept separately.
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
        /// Relabels the length inputs as centimetres and the plate area as square centimetres, then
        /// moves the check mark to Metric. It changes only labels and menu state and converts no
        /// values; in the Metric menu handler, ConvertToMetric runs before it.
        /// </summary>
        public void SetToMetric()
        {
            //Code to toggle toolstripmenu unit selections and labels.

            //Units valid for all numeric input boxes/field.

            lblPrimaryCoilWireDiameterUnits.Content = "cm";    //cm valid
            lblPrimaryCoilWireSpacingUnits.Content = "cm";     //cm valid
            lblPrimaryCoilHoleDiameterUnits.Content = "cm";    //cm valid
            lblSecondaryCoilWindingHeightUnits.Content = "cm"; //cm valid
            lblSecondaryCoilFormDiameterUnits.Content = "cm";  //cm valid
            lblToroidRingDiameter1Units.Content = "cm";        //cm valid
            lblToroidTotalDiameter1Units.Content = "cm";       //cm valid
            lblToroidRingDiameter2Units.Content = "cm";        //cm valid
            lblToroidTotalDiameter2Units.Content = "cm";       //cm valid
            lblSphereDiameterUnits.Content = "cm";             //cm valid
            lblPrimaryCalcWireDiameterUnits.Content = "cm";
            lblPrimaryCalcWireSpacingUnits.Content = "cm";
            lblPrimaryCalcHoleDiameterUnits.Content = "cm";
            lblSecondaryCalcFormDiameterUnits.Content = "cm";
            lblPlateArea.Content = "sq cm";
            lblPlateSeparation.Content = "cm";

            // Both items are set explicitly so exactly one unit system shows as checked, whatever
            // state the menu was in before.
            StandardToolStripMenuItem.IsChecked = false;
            MetricToolStripMenuItem.IsChecked = true;
        }


        /// <summary>
        /// Rewrites each length box in inches by multiplying by 0.393700787, the number of inches
        /// in a centimetre; for example 5 becomes 5 × 0.393700787 = 1.968503935 before
        /// FormatOutputLabel formats it. Boxes that are blank or fail to parse come back empty.
        /// Each assignment raises that box's TextChanged handler, so dependent results are
        /// recalculated box by box while this runs.
        /// </summary>
        public void ConvertToStandard()
        {
            TxtPrimaryCoilWireDiameter.Text= ConvertMetricStandardProduct(TxtPrimaryCoilWireDiameter.Text, 0.393700787);
            TxtPrimaryCoilWireSpacing.Text = ConvertMetricStandardProduct(TxtPrimaryCoilWireSpacing.Text, 0.393700787);
            TxtPrimaryCoilHoleDiameter.Text = ConvertMetricStandardProduct(TxtPrimaryCoilHoleDiameter.Text, 0.393700787);

            TxtSecondaryCoilWindingHeight.Text = ConvertMetricStandardProduct(TxtSecondaryCoilWindingHeight.Text, 0.393700787);
            TxtSecondaryCoilFormDiameter.Text = ConvertMetricStandardProduct(TxtSecondaryCoilFormDiameter.Text, 0.393700787);

            TxtToroidRingDiameter1.Text = ConvertMetricStandardProduct(TxtToroidRingDiameter1.Text, 0.393700787);
            TxtToroidTotalDiameter1.Text = ConvertMetricStandardProduct(TxtToroidTotalDiameter1.Text, 0.393700787);
            TxtToroidRingDiameter2.Text = ConvertMetricStandardProduct(TxtToroidRingDiameter2.Text, 0.393700787);
            TxtToroidTotalDiameter2.Text = ConvertMetricStandardProduct(TxtToroidTotalDiameter2.Text, 0.393700787);

            TxtSphereDiameter.Text = ConvertMetricStandardProduct(TxtSphereDiameter.Text, 0.393700787);

            //Convert Calculator values

            txtPrimaryCalcWireDiameter.Text = ConvertMetricStandardProduct(txtPrimaryCalcWireDiameter.Text, 0.393700787);
            txtPrimaryCalcWireSpacing.Text = ConvertMetricStandardProduct(txtPrimaryCalcWireSpacing.Text, 0.393700787);
            txtPrimaryCalcHoleDiameter.Text = ConvertMetricStandardProduct(txtPrimaryCalcHoleDiameter.Text, 0.393700787);
            txtSecondaryCalcFormDiameter.Text = ConvertMetricStandardProduct(txtSecondaryCalcFormDiameter.Text, 0.393700787);

            //Convert Utilities values

            TxtMiscCalcPlateArea.Text = ConvertMetricStandardProduct(TxtMiscCalcPlateArea.Text, 0.155);
            // The plate area above uses 0.155 instead, because an area scales by the square of the
            // length factor: 0.393700787² ≈ 0.155, so 100 sq cm becomes 15.5 sq in.
            TxtMiscCalcPlateSeparation.Text = ConvertMetricStandardProduct(TxtMiscCalcPlateSeparation.Text, 0.393700787);

            // Only this summary line is logged here; any box that failed to convert has already
            // logged its own FormatException or OverflowException line through
            // ConvertMetricStandardProduct.
            strMessageLog += "\r\nConverted to standard.";
        }

        /// <summary>
        /// Relabels the same boxes that SetToMetric relabels, this time as inches and square
        /// inches, and moves the check mark to Standard; no values are converted here, so
        /// ConvertToStandard has to run first.
        /// </summary>
        public void SetToStandard()
        {
            lblPrimaryCoilWireDiameterUnits.Content = "in";
            lblPrimaryCoilWireSpacingUnits.Content = "in";
            lblPrimaryCoilHoleDiameterUnits.Content = "in";
            lblSecondaryCoilWindingHeightUnits.Content = "in";
            lblSecondaryCoilFormDiameterUnits.Content = "in";
            lblToroidRingDiameter1Units.Content = "in";
            lblToroidTotalDiameter1Units.Content = "in";
            lblToroidRingDiameter2Units.Content = "in";
            lblToroidTotalDiameter2Units.Content = "in";
            lblSphereDiameterUnits.Content = "in";
            lblPrimaryCalcWireDiameterUnits.Content = "in";
            lblPrimaryCalcWireSpacingUnits.Content = "in";
            lblPrimaryCalcHoleDiameterUnits.Content = "in";
            lblSecondaryCalcFormDiameterUnits.Content = "in";
            lblPlateArea.Content = "sq in";
            lblPlateSeparation.Content = "in";

            StandardToolStripMenuItem.IsChecked = true;
            MetricToolStripMenuItem.IsChecked = false;
        }

        /// <summary>
        /// Rescales one text value by a caller-supplied factor, so the routine itself does not
        /// depend on the direction of the conversion. Blank or whitespace-only input returns an
        /// empty string without logging, which keeps empty boxes empty after a unit switch. Text
        /// that cannot be parsed, or is too large for a double, is logged to strMessageLog and also
        /// returns an empty string, so a bad entry is cleared instead of being carried over into
        /// the other unit.
        /// </summary>
        public string ConvertMetricStandardProduct(string strInput, double dblMultiplier)
        {
            if (string.IsNullOrWhiteSpace(strInput) == true)
            {
                return "";
            }
            try
            {
                double dblTemp = Convert.ToDouble(strInput);
                dblTemp = dblTemp * dblMultiplier;
                // The product goes to FormatOutputLabel with an empty second argument; for example
                // "2.54" × 0.393700787 = 0.99999999898 before formatting.
                return FormatOutputLabel(dblTemp, "");
            }
            catch (System.FormatException)
            {
                strMessageLog += "\r\nFormatException Error in ConvertMetricStandardProduct()";
                return "";
            }
            catch (System.OverflowException)
            {
                strMessageLog += "\r\nOverflowException Error in ConvertMetricStandardProduct()";
                return "";
            }

        }

        private void TxtNstInputVoltage_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Line voltage feeds only PFC. Limits 300 and 0 are passed to NumberValidation, with
            // the shared bolNull flag.
            dblNstInputVoltage = NumberValidation(TxtNstInputVoltage.Text, "TxtNstInputVoltage", 300, 0, false, 1,ref bolNull);
            PFC();
        }

        private void TxtNstInputFrequency_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Frequency feeds both PFC and OptCap, and both rerun after every edit.
            dblNstInputFrequency = NumberValidation(TxtNstInputFrequency.Text, "TxtNstInputFrequency", 61, 49, false, 1, ref bolNull);
            // Any value other than 50 or 60 is highlighted yellow as a warning but is still used
            // in the calculations below. Zero is exempt, so a zero value is not flagged. For
            // example, 55 turns the box yellow and 60 leaves it as NumberValidation left it.
            if (dblNstInputFrequency != 50 && dblNstInputFrequency != 60 && dblNstInputFrequency != 0) { TxtNstInputFrequency.Background = Brushes.Yellow; } //Warning
            PFC();
            OptCap();
        }

        private void TxtNstOutputVoltage_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Output voltage and current also change the NST results, so NST is rerun along with
            // PFC and OptCap.
            dblNstOutputVoltage = NumberValidation(TxtNstOutputVoltage.Text, "TxtNstOutputVoltage", 18, 6, false, 1, ref bolNull);
            NST();
            PFC();
            OptCap();
        }

        private void TxtNstOutputCurrent_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblNstOutputCurrent = NumberValidation(TxtNstOutputCurrent.Text, "TxtNstOutputCurrent", 120, 0, false, 1, ref bolNull);
            NST();
            PFC();
            OptCap();
        }

        private void TxtPrimaryCapacitance_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only NeededPrimaryInductance depends on this value among the routines called here.
            dblPrimaryCapacitance = NumberValidation(TxtPrimaryCapacitance.Text, "TxtPrimaryCapacitance", 100, 0, false, 1, ref bolNull);
            NeededPrimaryInductance();
        }

        private void TxtPrimaryCoilWireDiameter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Length inputs pass true and 0.393700787 to NumberValidation, while unitless inputs
            // pass false and 1; the limits passed here are 0.5 and 0.05.
            dblPrimaryCoilWireDiameter = NumberValidation(TxtPrimaryCoilWireDiameter.Text, "TxtPrimaryCoilWireDiameter", 0.5, 0.05, true, 0.393700787, ref bolNull);
            PrimaryCoilParameters();
        }

        private void TxtPrimaryCoilWireSpacing_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblPrimaryCoilWireSpacing = NumberValidation(TxtPrimaryCoilWireSpacing.Text, "TxtPrimaryCoilWireSpacing", 2.0d, 0.2d, true, 0.393700787, ref bolNull);
            PrimaryCoilParameters();
        }

        private void TxtPrimaryCoilHoleDiameter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This input has its own error flag instead of bolNull, so its state stays in a field
            // alongside the design flags set just after.
            dblPrimaryCoilHoleDiameter = NumberValidation(TxtPrimaryCoilHoleDiameter.Text, "TxtPrimaryCoilHoleDiameter", 12, 1, true, 0.393700787, ref bolPrimaryCoilHoleDiameterInputError);
            // Compares the hole diameter with the secondary form diameter in mode 1 and sets one
            // flag for each side. The form diameter's flag here is its first one, kept apart from
            // the second flag used by the height check, so neither check overwrites the other's
            // result.
            ValidateDesign(TxtPrimaryCoilHoleDiameter.Text, TxtSecondaryCoilFormDiameter.Text, ref bolPrimaryCoilHoleDiameterDesignError, ref bolSecondaryCoilFormDiameterDesignError1, 1);
            // Colours are applied after validation, so the backgrounds reflect the latest input
            // and design flags.
            SetBackgroundColor();

            // The error text appears only when both flags of the pair are set; otherwise this
            // field's help text replaces whatever message was showing.
            if (bolPrimaryCoilHoleDiameterDesignError == true && bolSecondaryCoilFormDiameterDesignError1 == true) { lblMainHelp.Text = "Error - The secondary coil cannot fit inside the primary coil!"; }
            else { lblMainHelp.Text = "Primary Coil Center Hole Diameter: The primary coil center hole diameter is measured between the inside edges of the first turn. The secondary coil must fit inside this hole. Typical values: 2 inches (5 cm) larger than secondary coil diameter."; }

            PrimaryCoilParameters();
        }

        private void TxtPrimaryCoilInclineAngle_TextChanged(object sender, TextChangedEventArgs e)
        {

            // Limits 45 and -1 are passed to NumberValidation, and the value is then clamped here
            // whenever it exceeds 90.
            dblPrimaryCoilInclineAngle = NumberValidation(TxtPrimaryCoilInclineAngle.Text, "TxtPrimaryCoilInclineAngle", 45, -1, false, 0.393700787, ref bolNull);
            if (dblPrimaryCoilInclineAngle > 90)
            {
                // Writing "90" back raises this handler again. On that pass the value equals 90
                // and does not exceed it, so the clamp does not repeat and the re-entry stops
                // after one extra run.
                dblPrimaryCoilInclineAngle = 90;
                TxtPrimaryCoilInclineAngle.Text = "90";
                strMessageLog = strMessageLog + "\r\nPrimary coil incline angle exceeded 90 degrees. Input angle reset to 90.";
            }
            PrimaryCoilParameters();
        }

        private void TxtSecondaryWireAwg_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Gauge is unitless, so false and 1 are passed; the result feeds
            // SecondaryCoilWireDiameter.
            dblSecondaryWireAwg = NumberValidation(TxtSecondaryWireAwg.Text, "TxtSecondaryWireAwg", 40, 1, false, 1, ref bolNull);
            SecondaryCoilWireDiameter();
        }

        private void TxtSecondaryCoilWindingHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Height is checked against the form diameter using the form diameter's second flag,
            // the same pair that the form diameter handler checks, so an edit to either box
            // updates the same two flags.
            dblSecondaryCoilWindingHeight = NumberValidation(TxtSecondaryCoilWindingHeight.Text, "TxtSecondaryCoilWindingHeight", 60, 3, true, 0.393700787, ref bolSecondaryCoilWindingHeightInputError);
            ValidateDesign(TxtSecondaryCoilWindingHeight.Text, TxtSecondaryCoilFormDiameter.Text, ref bolSecondaryCoilWindingHeightDesignError, ref bolSecondaryCoilFormDiameterDesignError2, 1);
            SetBackgroundColor();

            if (bolSecondaryCoilWindingHeightDesignError == true && bolSecondaryCoilFormDiameterDesignError2 == true) { lblMainHelp.Text = "Error - The secondary coil height must be greater than the width!"; }
            else { lblMainHelp.Text = "Secondary Coil Winding Height: The height of windings on the secondary coil form. The winding height should ideally be sufficient to provide at least 1000 turns on the secondary coil."; }

            // The height feeds the secondary capacitance, inductance and turn count, which are all
            // recomputed here.
            SecondaryCoilCapacitance();
            SecondaryCoilInductance();
            SecondaryCoilTurns();
        }

        private void TxtSecondaryCoilFormDiameter_TextChanged(object sender, TextChangedEventArgs e)
        {

            // Runs both design checks that involve the form diameter, height against diameter
            // first and hole fit second, because a new diameter can pass or fail either one.
            dblSecondaryCoilFormDiameter = NumberValidation(TxtSecondaryCoilFormDiameter.Text, "TxtSecondaryCoilFormDiameter", 12d, 1d, true, 0.393700787, ref bolSecondaryCoilFormDiameterInputError);
            ValidateDesign(TxtSecondaryCoilWindingHeight.Text, TxtSecondaryCoilFormDiameter.Text, ref bolSecondaryCoilWindingHeightDesignError, ref bolSecondaryCoilFormDiameterDesignError2, 1);

            // This message is provisional; the fit check below can replace it.
            if (bolSecondaryCoilFormDiameterDesignError2 == true && bolSecondaryCoilWindingHeightDesignError == true) { lblMainHelp.Text = "Error - The secondary coil height must be greater than the width!"; }
            else { lblMainHelp.Text = "Secondary Coil Form Diameter: The outside diameter of the secondary coil form. 4\" PVC is usually 4.4\" diameter. Typical values: 4.4 to 6.6 inches (10 to 17 cm)."; }

            ValidateDesign(TxtPrimaryCoilHoleDiameter.Text, TxtSecondaryCoilFormDiameter.Text, ref bolPrimaryCoilHoleDiameterDesignError, ref bolSecondaryCoilFormDiameterDesignError1, 1);

            // The fit error has priority and overwrites the height error text. With no fit error,
            // the help text comes back only when the height check also passed; when the height
            // check failed, its error text from above stays.
            if (bolSecondaryCoilFormDiameterDesignError1 == true && bolPrimaryCoilHoleDiameterDesignError == true) { lblMainHelp.Text = "Error - The secondary coil cannot fit inside the primary coil center hole!"; }
            else if (bolSecondaryCoilFormDiameterDesignError2 == false || bolSecondaryCoilWindingHeightDesignError == false) { lblMainHelp.Text = "Secondary Coil Form Diameter: The outside diameter of the secondary coil form. 4\" PVC is usually 4.4\" diameter. Typical values: 4.4 to 6.6 inches (10 to 17 cm)."; }
            // Backgrounds are set only after both checks, so they show the combined outcome.
            SetBackgroundColor();
            SecondaryCoilCapacitance();
            SecondaryCoilInductance();
            SecondaryWireLength();

        }

        private void TxtToroidRingDiameter1_TextChanged(object sender, TextChangedEventArgs e)
        {

            // Toroid inputs use mode 2 of ValidateDesign with the total diameter first and the
            // ring diameter second. The error text shown when both flags are set states the rule
            // that the total must be at least twice the ring.
            dblToroidRingDiameter1 = NumberValidation(TxtToroidRingDiameter1.Text, "TxtToroidRingDiameter1", 12, 1, true, 0.393700787, ref bolToroidRingDiameter1InputError);
            ValidateDesign(TxtToroidTotalDiameter1.Text, TxtToroidRingDiameter1.Text, ref bolToroidTotalDiameter1DesignError, ref bolToroidRingDiameter1DesignError, 2);
            SetBackgroundColor();

            if (bolToroidRingDiameter1DesignError == true && bolToroidTotalDiameter1DesignError == true) { lblMainHelp.Text = "Error - The toroid total diameter must be at least twice the toroid ring diameter!"; }
            else { lblMainHelp.Text = "Toroid Ring Diameter: The diameter of the toroid ring. Typical material is 4 or 6 inch (10 or 15 cm) diameter aluminum dryer duct."; }

            ToroidCapacitance1();

        }

        private void TxtToroidTotalDiameter1_TextChanged(object sender, TextChangedEventArgs e)
        {

            dblToroidTotalDiameter1 = NumberValidation(TxtToroidTotalDiameter1.Text, "TxtToroidTotalDiameter1", 48, 3, true, 0.393700787, ref bolToroidTotalDiameter1InputError);
            ValidateDesign(TxtToroidTotalDiameter1.Text, TxtToroidRingDiameter1.Text, ref bolToroidTotalDiameter1DesignError, ref bolToroidRingDiameter1DesignError, 2);

            if (bolToroidRingDiameter1DesignError == true && bolToroidTotalDiameter1DesignError == true) { lblMainHelp.Text = "Error - The toroid total diameter must be at least twice the toroid ring diameter!"; }
            else { lblMainHelp.Text = "Toroid Total Diameter: The overall diameter of the top load. Generally the total diameter should be about 3 or 4 times the ring diameter."; }

            SetBackgroundColor();
            // Toroid 1 and toroid 2 have separate fields, flags and capacitance routines; the
            // handlers for set 1 call only ToroidCapacitance1 and those for set 2 call only
            // ToroidCapacitance2.
            ToroidCapacitance1();

        }

        private void TxtToroidRingDiameter2_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblToroidRingDiameter2 = NumberValidation(TxtToroidRingDiameter2.Text, "TxtToroidRingDiameter2", 12, 1, true, 0.393700787, ref bolToroidRingDiameter2InputError);
            ValidateDesign(TxtToroidTotalDiameter2.Text, TxtToroidRingDiameter2.Text, ref bolToroidTotalDiameter2DesignError, ref bolToroidRingDiameter2DesignError, 2);

            if (bolToroidRingDiameter2DesignError == true && bolToroidTotalDiameter2DesignError == true) { lblMainHelp.Text = "Error - The toroid total diameter must be at least twice the toroid ring diameter!"; }
            else { lblMainHelp.Text = "Toroid Ring Diameter: The diameter of the toroid ring. Typical material is 4 or 6 inch (10 or 15 cm) diameter aluminum dryer duct."; }

            SetBackgroundColor();
            ToroidCapacitance2();

        }

        private void TxtToroidTotalDiameter2_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblToroidTotalDiameter2 = NumberValidation(TxtToroidTotalDiameter2.Text, "TxtToroidTotalDiameter2", 48, 3, true, 0.393700787, ref bolToroidTotalDiameter2InputError);
            ValidateDesign(TxtToroidTotalDiameter2.Text, TxtToroidRingDiameter2.Text, ref bolToroidTotalDiameter2DesignError, ref bolToroidRingDiameter2DesignError, 2);

            if (bolToroidRingDiameter2DesignError == true && bolToroidTotalDiameter2DesignError == true) { lblMainHelp.Text = "Error - The toroid total diameter must be at least twice the toroid ring diameter!"; }
            else { lblMainHelp.Text = "Toroid Total Diameter: The overall diameter of the top load. Generally the total diameter should be about 3 or 4 times the ring diameter."; }

            SetBackgroundColor();
            ToroidCapacitance2();
        }

        private void TxtSphereDiameter_TextChanged(object sender, TextChangedEventArgs e)
        {

            // No design check covers the sphere, so the shared bolNull flag is passed.
            dblSphereDiameter = NumberValidation(TxtSphereDiameter.Text, "TxtSphereDiameter", 24, 1, true, 0.393700787, ref bolNull);

            SphereCapacitance();
        }

        private void TxtMMCCapacitance_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The four MMC inputs all feed CalculateMMCCapacitance, and each passes its own
            // limits, here 0.34 and 0.
            dblMMCCapacitance = NumberValidation(txtMMCCapacitance.Text, "txtMMCCapacitance", 0.34d, 0d, false, 1, ref bolNull);
            CalculateMMCCapacitance();
        }

        private void TxtMMCVoltage_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblMMCVoltage = NumberValidation(txtMMCVoltage.Text, "txtMMCVoltage", 3.5d, 0.5d, false, 1, ref bolNull);
            CalculateMMCCapacitance();
        }

        private void TxtMMCDesiredCapacitance_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblMMCDesiredCapacitance = NumberValidation(txtMMCDesiredCapacitance.Text, "txtMMCDesiredCapacitance", 250, 0, false, 1, ref bolNull);
            CalculateMMCCapacitance();
        }

        private void TxtMMCMaxCaps_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The validated double is cast to int, which truncates, so 12.9 becomes 12.
            intMMCMaxCaps = (int)NumberValidation(txtMMCMaxCaps.Text, "txtMMCMaxCaps", 250, 0, false, 1, ref bolNull);
            // Values above 250 are capped and logged; 300, for example, becomes 250.
            if (intMMCMaxCaps > 250)
            {
                intMMCMaxCaps = 250;
                strMessageLog += "\r\nMaximum MMC caps limited to 250.";
            }
            // A count of zero is replaced by 250 without logging, so CalculateMMCCapacitance never
            // receives zero from this handler.
            if (intMMCMaxCaps == 0) { intMMCMaxCaps = 250; }
            CalculateMMCCapacitance();
        }

        private void TxtPrimaryCalcWireDiameter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The calculator inputs go into separate Calc fields, so editing them leaves the main
            // design fields unchanged.
            dblPrimaryCoilWireDiameterCalc = NumberValidation(txtPrimaryCalcWireDiameter.Text, "txtPrimaryCalcWireDiameter", 0.5, 0.05, true, 0.393700787, ref bolNull);
            PrimaryCoilParametersCalc();
        }

        private void TxtPrimaryCalcWireSpacing_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblPrimaryCoilWireSpacingCalc = NumberValidation(txtPrimaryCalcWireSpacing.Text, "txtPrimaryCalcWireSpacing", 2, 0.2, true, 0.393700787, ref bolNull);
            PrimaryCoilParametersCalc();
        }

        private void TxtPrimaryCalcHoleDiameter_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblPrimaryCoilHoleDiameterCalc = NumberValidation(txtPrimaryCalcHoleDiameter.Text, "txtPrimaryCalcHoleDiameter", 12, 1, true, 0.393700787, ref bolNull);
            PrimaryCoilParametersCalc();
        }

        private void TxtPrimaryCalcAngle_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Unlike the main incline handler, this one passes factor 1. On clamping it marks the
            // box yellow instead of logging, and the write of "90" re-enters the handler once,
            // just as in the main incline handler.
            dblPrimaryCoilInclineAngleCalc = NumberValidation(txtPrimaryCalcAngle.Text, "txtPrimaryCalcAngle", 45, -1, false, 1, ref bolNull);
            if (dblPrimaryCoilInclineAngleCalc > 90)
            {
                dblPrimaryCoilInclineAngleCalc = 90;
                txtPrimaryCalcAngle.Text = "90";
                txtPrimaryCalcAngle.Background = Brushes.Yellow;
            }
            PrimaryCoilParametersCalc();
        }

        private void TxtPrimaryCalcDesiredInductance_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblDesiredInductance = NumberValidation(txtPrimaryCalcDesiredInductance.Text, "txtPrimaryCalcDesiredInductance", 10000, 0, false, 1, ref bolNull);
            PrimaryCoilParametersCalc();
        }

        /// <summary>
        /// The option handlers pass no value, so any effect of the chosen turn count comes from
        /// PrimaryCoilParametersCalc itself.
        /// </summary>
        private void OptPrimaryCalc25Turns_Click(object sender, RoutedEventArgs e)
        {
            PrimaryCoilParametersCalc();
        }

        private void OptPrimaryCalc50Turns_Click(object sender, RoutedEventArgs e)
        {
            PrimaryCoilParametersCalc();
        }

        private void OptPrimaryCalc100Turns_Click(object sender, RoutedEventArgs e)
        {
            PrimaryCoilParametersCalc();
        }

        /// <summary>
        /// As with the primary options, these only rerun SecondaryCoilParametersCalc.
        /// </summary>
        private void OptSecondaryCalc1000Turns_Click(object sender, RoutedEventArgs e)
        {
            SecondaryCoilParametersCalc();
        }

        private void OptSecondaryCalc1500Turns_Click(object sender, RoutedEventArgs e)
        {
            SecondaryCoilParametersCalc();
        }

        private void OptSecondaryCalc2000Turns_Click(object sender, RoutedEventArgs e)
        {
            SecondaryCoilParametersCalc();
        }

        private void TxtSecondaryCalcAWG_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Gauge is unitless, like the main secondary gauge input, so false and 1 are passed.
            dblSecondaryWireAwgCalc = NumberValidation(txtSecondaryCalcAWG.Text, "txtSecondaryCalcAWG", 40, 1, false, 1, ref bolNull);
            SecondaryCoilParametersCalc();
        }

        private void TxtSecondaryCalcFormDiameter_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblSecondaryCoilFormDiameterCalc = NumberValidation(txtSecondaryCalcFormDiameter.Text, "txtSecondaryCalcFormDiameter", 12, 1, true, 0.393700787, ref bolNull);
            SecondaryCoilParametersCalc();
        }

        private void TxtOhmsLawVoltage_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The four Ohm's law inputs share CalculateOhmsLaw and the wide limits 999999999 and
            // 0.
            dblOhmsLawVoltage = NumberValidation(TxtOhmsLawVoltage.Text, "TxtOhmsLawVoltage", 999999999, 0, false, 1, ref bolNull);
            CalculateOhmsLaw();
        }

        private void TxtOhmsLawCurrent_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblOhmsLawCurrent = NumberValidation(TxtOhmsLawCurrent.Text, "TxtOhmsLawCurrent", 999999999, 0, false, 1, ref bolNull);
            CalculateOhmsLaw();
        }

        private void TxtOhmsLawResistance_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblOhmsLawResistance = NumberValidation(TxtOhmsLawResistance.Text, "TxtOhmsLawResistance", 999999999, 0, false, 1, ref bolNull);
            CalculateOhmsLaw();
        }

        private void TxtOhmsLawPower_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblOhmsLawPower = NumberValidation(TxtOhmsLawPower.Text, "TxtOhmsLawPower", 999999999, 0, false, 1, ref bolNull);
            CalculateOhmsLaw();
        }

        private void TxtMiscCalcPlateArea_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Plate area passes 0.155, the square-inch-per-square-centimetre factor, instead of
            // the length factor, which matches its conversion in ConvertToStandard.
            dblPlateArea = NumberValidation(TxtMiscCalcPlateArea.Text, "TxtMiscCalcPlateArea", 999999999, 0, true, 0.155, ref bolNull);
            CalculatePlateCapacitance();
        }

        private void TxtMiscCalcPlateSeparation_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblPlateSeparation = NumberValidation(TxtMiscCalcPlateSeparation.Text, "TxtMiscCalcPlateSeparation", 999999999, 0, true, 0.393700787, ref bolNull);
            CalculatePlateCapacitance();
        }

        private void TxtMiscCalcPermittivity_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblPermittivity = NumberValidation(TxtMiscCalcPermittivity.Text, "TxtMiscCalcPermittivity", 999999999, 0, false, 1, ref bolNull);
            CalculatePlateCapacitance();
        }

        private void TxtMiscCalcRMS_TextChanged(object sender, TextChangedEventArgs e)
        {
            // RMS and peak share CalculatePeakRMS, which reruns on an edit to either box.
            dblRMS = NumberValidation(TxtMiscCalcRMS.Text, "TxtMiscCalcRMS", 999999999, 0, false, 1, ref bolNull);
            CalculatePeakRMS();
        }

        private void TxtMiscCalcPeak_TextChanged(object sender, TextChangedEventArgs e)
        {
            dblPeak = NumberValidation(TxtMiscCalcPeak.Text, "TxtMiscCalcPeak", 999999999, 0, false, 1, ref bolNull);
            CalculatePeakRMS();
        }

        private void Txt_dVdT_Voltage_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Voltage and frequency both feed Calculate_dVdT.
            dbl_dVdT_Voltage = NumberValidation(Txt_dVdT_Voltage.Text, "Txt_dVdT_Voltage", 999999999, 0, false, 1, ref bolNull);
            Calculate_dVdT();
        }

        private void Txt_dVdT_Frequency_TextChanged(object sender, TextChangedEventArgs e)
        {
            dbl_dVdT_Frequency = NumberValidation(Txt_dVdT_Frequency.Text, "Txt_dVdT_Frequency", 999999999, 0, false, 1, ref bolNull);
            Calculate_dVdT();
        }

        private void StandardToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked reads false here when the already selected Standard item is clicked again.
            // It is checked once more and nothing else runs, so values already in inches are not
            // converted a second time. The switch goes ahead only when the item reads checked.
            if (StandardToolStripMenuItem.IsChecked == false) { StandardToolStripMenuItem.IsChecked = true; } else // Already standard: keep it checked
            {
                // The flag is set first, so the TextChanged handlers raised while
                // ConvertToStandard rewrites each box, and the refresh calls after it, already run
                // under the new unit system.
                bolMetric = false;              //Flag Standard on
                ConvertToStandard();            // Convert input values to Standard
                SetToStandard();                // Reset labels and menu items
                // Only these four routines are refreshed explicitly; each converted box has
                // already recomputed its own results through its handler.
                NST();                          // Refresh output to Standard
                SecondaryCoilWireDiameter();    // Refresh
                PrimaryCoilParametersCalc();    // Refresh
                SecondaryCoilParametersCalc();  // Refresh
            }
        }

        private void MetricToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Same guard as the Standard item: a false value means Metric was already selected, so
            // it is re-checked and no conversion runs.
            if (MetricToolStripMenuItem.IsChecked == false) { MetricToolStripMenuItem.IsChecked = true; } else // Already metric: keep it checked
            {
                // Set before ConvertToMetric for the same reason as bolMetric in the Standard
                // handler: the handlers raised by each rewritten box see the new unit system.
                bolMetric = true;               //Flag Metric on
                ConvertToMetric();              // Convert input values to metric
                SetToMetric();                  // Reset labels and menu items
                NST();                          // Refresh output to metric
                SecondaryCoilWireDiameter();    // Refresh
                PrimaryCoilParametersCalc();    // Refresh
                SecondaryCoilParametersCalc();  // Refresh
            }
        }

        private void AboutTeslaMapToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The version string is handed to the About window, which ShowDialog shows modally, so
            // this handler waits until that window closes.
            Window1 windowAbout = new Window1(strThisVersion);
            try { windowAbout.ShowDialog(); }
            catch (System.InvalidOperationException)
            {
                // The failure is only appended to the log and is not shown to the user.
                strMessageLog = strMessageLog + "\r\nInvalidOperationException Error: Called on Window1 that is closing or has been closed.";
            }
        }

        private void MessageLogToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The dialog gets the log string as it stands when opened; strings are immutable, so
            // lines appended while the dialog is open are not in the string it received.
            MessageLog windowMessageLog = new MessageLog(strMessageLog);
            try { windowMessageLog.ShowDialog(); }
            catch (System.InvalidOperationException)
            {
                strMessageLog = strMessageLog + "\r\nInvalidOperationException Error: Called on MessageLog window that is closing or has been closed.";
            }
        }

        /// <summary>
        /// Starts a new design. Clearing each box raises its TextChanged handler, so every cleared
        /// input is revalidated from an empty string before the resets below.
        /// </summary>
        private void NewToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            //Clear all TextBoxes
            TxtNstInputVoltage.Text = ""; TxtNstInputFrequency.Text = ""; TxtNstOutputVoltage.Text = ""; TxtNstOutputCurrent.Text = "";
            TxtPrimaryCapacitance.Text = ""; TxtPrimaryCoilWireDiameter.Text = ""; TxtPrimaryCoilWireSpacing.Text = ""; TxtPrimaryCoilHoleDiameter.Text = ""; TxtPrimaryCoilInclineAngle.Text = "";
            TxtSecondaryWireAwg.Text = ""; TxtSecondaryCoilWindingHeight.Text = ""; TxtSecondaryCoilFormDiameter.Text = "";
            TxtToroidRingDiameter1.Text = ""; TxtToroidTotalDiameter1.Text = ""; TxtToroidRingDiameter2.Text = ""; TxtToroidTotalDiameter2.Text = "";
            TxtSphereDiameter.Text = "";

            //Initialize values to 0
            dblNeededPrimaryInductance = 0; dblSecondaryResonateFrequency = 0; dblTopLoadCapacitance = 0; dblSecondaryTurns = 0; dblToroidCapacitance1 = 0; dblToroidCapacitance2 = 0; dblSphereCapacitance = 0; dblSecondaryCoilCapacitance = 0; dblMagnetWireDiameter = 0;
            // These zeros, together with the line above, are set after the boxes are cleared, so
            // any result a handler computed from empty input is overwritten before the output
            // routines below redraw it.
            dblSecondaryCoilInductance = 0; dblSecondaryWireLength = 0; dblTotalSecondaryCapacitance = 0; dblBareMagnetWireDiameter = 0;

            //Clear all output controls
            NST();
            // The output routines run after the zeroing so that they display the reset values.
            PFC();
            OptCap();
            SecondaryCoilWireDiameter();
            SecondaryCoilCapacitance();
            ToroidCapacitance1();
            ToroidCapacitance2();
            SphereCapacitance();
            CalculateMMCCapacitance();
            SecondaryCoilWireWeight();
            TopLoadCapacitance();
            // The title goes back to the plain program name.
            Title = "TeslaMap";
            // Logged so that the message log shows where the new design begins.
            strMessageLog = strMessageLog + "\r\nNew design initialized.";
        }

    }
}
