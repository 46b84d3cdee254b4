/*
 * Main window of a Tesla coil design calculator. The constructor draws a welcome screen in
 * TxtOutput and starts a text log. The focus handlers put help text for each input box into
 * lblMainHelp. NumberValidation parses and range-checks one box's text into a double,
 * ValidateDesign compares two dimension strings, and SetBackgroundColor turns the shared error
 * flags into white, yellow or pink box colors. The calculation methods (PFC, NST, OptCap,
 * NeededPrimaryInductance) work on the shared double fields: they reset their results to zero,
 * give blank strings when a needed input is zero, format results through FormatOutputLabel and end
 * by calling DisplayOutput.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Globalization;

namespace TeslaMap9._0._0 {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
        // -------- String Declarations --------
        string strMessageLog = "--- Message Log ---";
        /// <summary>
        /// Shown on the welcome screen and written into strMessageLog. strMessageLog is the running
        /// log that the constructor and the validation code extend, with each entry prefixed by
        /// "\r\n".
        /// </summary>
        readonly string strThisVersion = "9.0.5";

        // -------- Metric & Tapped Coil Flags --------
        bool bolMetric = false;
        /// <summary>
        /// When bolMetric is set, NumberValidation multiplies convertible inputs by their
        /// conversion factor, and NST reports arc length in centimetres instead of inches.
        /// </summary>
        bool bolTapped = false;

        // -------- Design Checks --------
        public bool bolPrimaryCoilHoleDiameterInputError = false, bolPrimaryCoilHoleDiameterDesignError = false;
        public bool bolSecondaryCoilWindingHeightInputError = false, bolSecondaryCoilWindingHeightDesignError = false;
        public bool bolSecondaryCoilFormDiameterInputError = false, bolSecondaryCoilFormDiameterDesignError1 = false, bolSecondaryCoilFormDiameterDesignError2 = false;
        public bool bolToroidRingDiameter1InputError = false, bolToroidRingDiameter1DesignError = false, bolToroidTotalDiameter1InputError = false, bolToroidTotalDiameter1DesignError = false;
        public bool bolToroidRingDiameter2InputError = false, bolToroidRingDiameter2DesignError = false, bolToroidTotalDiameter2InputError = false, bolToroidTotalDiameter2DesignError = false;
        public bool bolNull = true;

        // -------- Double Declarations --------
        readonly double dblThisVersion = 905;

        double dblNSTWatts = 0;
        /// <summary>
        /// Units follow from the formulas below: output voltage in kV and output current in mA (so
        /// V*1000/(I/1000) gives ohms), input voltage in volts and input frequency in Hz.
        /// </summary>
        double dblNstOutputVoltage = 0, dblNstOutputCurrent = 0, dblNstInputFrequency = 0, dblNstInputVoltage = 0;
        /// <summary>
        /// Result of PFC, in µF.
        /// </summary>
        double dblPFC = 0;
        /// <summary>
        /// Results of OptCap, in nF; the joule values on the next line are derived from these three
        /// capacitances.
        /// </summary>
        double dblOptimumResonateCapacitance = 0, dblOptimumLTRStaticCapacitance = 0, dblOptimumLTRSyncCapacitance = 0;
        double dblOptimumResonateCapJoules = 0, dblOptimumStaticCapJoules = 0, dblOptimumSyncJoules = 0;

        /// <summary>
        /// kV times mA, so dblNSTVA comes out directly in volt-amperes.
        /// </summary>
        double dblNSTVA = 0, dblNSTImpedance = 0;

        /// <summary>
        /// Entered in nF; NeededPrimaryInductance scales it by 1e-9 to farads.
        /// </summary>
        double dblPrimaryCapacitance = 0;
        /// <summary>
        /// In µH, after NeededPrimaryInductance multiplies its henry result by 1E6.
        /// </summary>
        double dblNeededPrimaryInductance = 0;

        /// <summary>
        /// In kHz; NeededPrimaryInductance multiplies it by 1000 to get Hz.
        /// </summary>
        double dblSecondaryResonateFrequency = 0;

        double dblPrimaryCoilWireDiameter = 0, dblPrimaryCoilWireSpacing = 0;
        double dblPrimaryCoilHoleDiameter = 0, dblPrimaryCoilInclineAngle = 0;

        double dblPrimaryCoilHypotenuse = 0, dblPrimaryCoilAdjacentSide = 0;
        double dblPrimaryCoilDiameter = 0, dblPrimaryCoilHeight = 0;
        double dblPrimaryCoilInductance = 0, dblPrimaryCoilAccumulatedWireLength = 0;
        double dblTopLoadCapacitance = 0;

        double dblSecondaryWireAwg = 0;
        double dblSecondaryCoilWireWeight = 0, dblBareMagnetWireDiameter = 0, dblMagnetWireDiameter = 0;
        double dblSecondaryTurns = 0;
        double dblSecondaryCoilWindingHeight = 0, dblSecondaryWireLength = 0, dblSecondaryCoilFormDiameter = 0;
        double dblSecondaryCoilInductance = 0, dblSecondaryCoilCapacitance = 0, dblSecondaryHWRatio = 0;

        double dblTotalSecondaryCapacitance = 0, dblOptimumTopLoadCapacitance = 0;

        double dblQuarterWavelengthFrequency = 0, dblRequiredSecondaryAndTopLoadCapacitance = 0;

        double dblToroidRingDiameter1 = 0, dblToroidCapacitance1 = 0, dblToroidTotalDiameter1 = 0, dblToroidCapacitance2 = 0;
        double dblToroidRingDiameter2 = 0, dblToroidTotalDiameter2 = 0;
        double dblToroidCapacitance = 0;

        double dblSphereCapacitance = 0, dblSphereDiameter = 0;

        double dblMMCCapacitance = 0, dblMMCVoltage = 0, dblMMCCapacitanceCalculated = 0, dblMMCDesiredCapacitance = 0;

        double dblPrimaryCoilWireDiameterCalc = 0, dblPrimaryCoilWireSpacingCalc = 0;
        double dblPrimaryCoilHoleDiameterCalc = 0, dblPrimaryCoilInclineAngleCalc = 0;

        double dblPrimaryCoilHypotenuseCalc = 0, dblPrimaryCoilAdjacentSideCalc = 0;
        double dblPrimaryCoilDiameterCalc = 0, dblPrimaryCoilHeightCalc = 0;
        double dblPrimaryCoilAccumulatedWireLengthCalc = 0, dblPrimaryCoilInductanceCalc = 0;

        double dblDesiredInductance = 0;
        double dblSecondaryWireAwgCalc = 0, dblSecondaryCoilFormDiameterCalc = 0;

        double dblOhmsLawVoltage = 0, dblOhmsLawCurrent = 0, dblOhmsLawResistance = 0, dblOhmsLawPower = 0;

        double dblPlateArea = 0, dblPlateSeparation = 0, dblPermittivity = 0;

        double dblRMS = 0, dblPeak = 0;

        double dbl_dVdT_Voltage = 0, dbl_dVdT_Frequency = 0;
        double dbl_dVdT = 0;

        // -------- Integer Declarations --------
        int intMMCMaxCaps = 250;

        // ---- INITIALIZATION ----

        public MainWindow() {
            // Must run before anything else here, because TxtOutput and the other named controls
            // only exist after the XAML is loaded.
            InitializeComponent();

            // Centers the welcome text and pushes it 100 device-independent units down from the
            // top of the output area.
            TxtOutput.TextAlignment = TextAlignment.Center;
            TxtOutput.Padding = new Thickness(0, 100, 0, 0);

            // A single variable is reused for both bold title runs. Each Run is added before the
            // variable is reassigned, so both runs stay in the inline collection.
            Run runTitle;

            // Plain strings passed to Inlines.Add are wrapped in Run elements, so they take the
            // block's default font; only the two title runs are bold and enlarged.
            TxtOutput.Inlines.Add(new LineBreak());
            TxtOutput.Inlines.Add("Welcome");
            TxtOutput.Inlines.Add(new LineBreak());
            TxtOutput.Inlines.Add("to");
            TxtOutput.Inlines.Add(new LineBreak());
            TxtOutput.Inlines.Add(new LineBreak());

            runTitle = new Run("TeslaMap") {
                FontWeight = FontWeights.Bold,
                FontSize = 28
            };

            TxtOutput.Inlines.Add(runTitle);
            TxtOutput.Inlines.Add(new LineBreak());

            runTitle = new Run("Tesla Coil Design Program") {
                FontWeight = FontWeights.Bold,
                FontSize = 20
            };

            TxtOutput.Inlines.Add(runTitle);
            TxtOutput.Inlines.Add(new LineBreak());
            TxtOutput.Inlines.Add(new LineBreak());
            TxtOutput.Inlines.Add(new LineBreak());
            TxtOutput.Inlines.Add("Version: " + strThisVersion);
            TxtOutput.Inlines.Add(new LineBreak());
            TxtOutput.Inlines.Add(new LineBreak());
            TxtOutput.Inlines.Add("Waiting for input...");

            // Log lines are joined with "\r\n". An entry that fails is replaced by its error text,
            // so the log keeps going.
            strMessageLog += "\r\nProgram started successfully.";
            // The "tt" specifier writes the AM/PM designator of the current culture.
            strMessageLog += "\r\nStart time: " + DateTime.Now.ToString("MM/dd/yyyy h:mm tt");
            strMessageLog += "\r\nTeslaMap version: " + strThisVersion;

            try {
                // If OSVersion were null, the ?. would yield null, and string concatenation treats
                // null as empty, so the line would end after the label.
                strMessageLog += "\r\nDetected OS: " + Environment.OSVersion?.ToString();
            }
            catch (InvalidOperationException) {
                strMessageLog += "\r\nInvalidOperationException Error: Unable to obtain the system version.";
            }

            try {
                strMessageLog += "\r\nCurrent UI culture: " + CultureInfo.CurrentUICulture?.ToString();
            }

            catch (ArgumentNullException) {
                strMessageLog += "\r\nArgumentNullException Error: Current UI culture is set to null.";
            }

            catch (ArgumentException) {
                strMessageLog += "\r\nArgumentException Error: Current UI culture property is set to a culture name " +
                "that cannot be used to locate a resource file.";
            }

            try {
                strMessageLog += "\r\nCurrent culture: " + CultureInfo.CurrentCulture?.ToString();
            }

            catch (ArgumentNullException) {
                strMessageLog += "\r\nArgumentNullException Error: Current culture is set to null.";
            }

            try {
                strMessageLog += "\r\nDecimal point: " + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            }

            catch (ArgumentNullException) {
                strMessageLog += "\r\nArgumentNullException Error: NumberDecimalSeparator is set to null.";
            }

            catch (InvalidOperationException) {
                strMessageLog += "\r\nInvalidOperationException Error: NumberDecimalSeparator property is being set and " +
                "the NumberFormat object is read-only.";
            }

            catch (ArgumentException) {
                strMessageLog += "\r\nArgumentException Error: NumberDecimalSeparator property is being set " +
                "to an empty string.";
            }
        }

        // ---- MENU ITEMS ----

        private void ExitToolStripMenuItem_Click(object sender, RoutedEventArgs e) {
            // Shuts down the whole application, not only this window.
            Application.Current.Shutdown();
        }

        // ---- MAINWINDOW STUFF ----
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // Moving focus to the first input raises its GotFocus handler, so its help text shows
            // as soon as the window loads.
            TxtNstInputVoltage.Focus();
        }

        // ------- Primary Param Things -------

        #region Primary Coil Parameters
        private void TxtNstInputVoltage_GotFocus(object sender, RoutedEventArgs e) {
            // Each GotFocus handler here only replaces lblMainHelp.Text with help for the box that
            // just got focus. The text stays until another handler overwrites it.
            lblMainHelp.Text = "NST Input Voltage: This is the voltage supplied from the wall outlet or variac to the NST low voltage input. Typical values: " +
                "120 in N America, 220 in Asia, 230 in Europe.";
        }

        private void TxtNstInputFrequency_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "NST Input Frequency: This is the frequency of the voltage from the wall outlet or variac. Typical values: " +
                "60 in N America, 50 in Asia and Europe.";
        }

        private void TxtNstOutputVoltage_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "NST Output Voltage: The voltage supplied from the high voltage output of the NST. Typical values: 9, 12, 15";
        }

        private void TxtNstOutputCurrent_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "NST Output Current: The current supplied from the high voltage output of the NST. If multiple NSTs " +
                "are connected in parallel, add the individual output currents. Typical values: 30, 60 (when using a single NST)";
        }

        private void TxtPrimaryCapacitance_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Primary Capacitance: The capacitance of the primary capacitor (MMC, plate cap, pulse cap, salt water beer bottles, etc.) " +
                "Typical values: 5 nF to 35 nF";
        }

        private void TxtPrimaryCoilWireDiameter_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Primary Coil Wire Diameter: The diameter of the wire conductor or tubing used to wind the primary coil. Do not include insulation thickness. Typical values: " +
                "0.1 inch (0.25 cm) wire or 0.25 inch (0.64 cm) copper tubing.";
        }

        private void TxtPrimaryCoilWireSpacing_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Primary Coil Wire Spacing: This is the space between the primary coil turns. " +
                "Typical values: 0.25 to 1 inch (0.6 to 2.5 cm).";
        }

        private void TxtPrimaryCoilHoleDiameter_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Primary Coil Center Hole Diameter: The primary coil center hole diameter is measured between the inside edges of the first turn. " +
                "The secondary coil must fit inside this hole. " +
                "Typical values: 2 inches (5 cm) larger than the secondary coil diameter.";
        }

        private void TxtPrimaryCoilInclineAngle_GotFocus(object sender, RoutedEventArgs e) {
            // Leaving the box empty and entering zero are treated alike, because NumberValidation
            // returns 0 for blank input.
            lblMainHelp.Text = "Primary Coil Incline Angle: The incline angle should generally be between 0 - 30 degrees. " +
                "Angles up to 90 degrees can be used. " +
                "Leave this input empty or enter zero if using a flat primary coil";
        }
        #endregion
        // ------- End Primary Param Things -------

        // ------- Secondary Coil Things -------

        #region Secondary Coil Parameters
        private void TxtSecondaryWireAwg_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Secondary Magnet Wire AWG: The gauge of the secondary coil magnet wire in AWG. The program assumes the magnet wire has single build insulation. " +
                "Typical values: 22 to 26";
        }

        private void TxtSecondaryCoilWindingHeight_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Secondary Coil Winding Height: The height of windings on the secondary coil form. " +
                "The winding height should ideally be sufficient to provide at least 1000 turns on the secondary coil. " +
                "Note - This is not the height of the secondary coil form.";
        }

        private void TxtSecondaryCoilFormDiameter_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Secondary Coil Form Diameter: The outside diameter of the secondary coil form. 4\" PVC is usually 4.4\" diameter. " +
                "Typical values: 4.4 to 6.6 inches (10 to 17 cm).";
        }

        #endregion
        // ------- End Secondary Coil Things -------

        // ------- Toroid Parameter Things -------

        #region Toroid Parameters
        private void TxtToroidRingDiameter1_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Toroid Ring Diameter: The diameter of the toroid ring. Typical material is 4 or 6 inch (10 or 15 cm) diameter aluminum dryer duct.";
        }

        private void TxtToroidTotalDiameter1_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Toroid Total Diameter: The overall diameter of the top load. Generally the total diameter should be about 3 or 4 times the ring diameter.";
        }

        private void TxtToroidRingDiameter2_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Toroid Ring Diameter: The diameter of the toroid ring. Typical material is 4 or 6 inch diameter aluminum dryer duct. " +
                "Only use this input if you have two toriods.";
        }

        private void TxtToroidTotalDiameter2_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Toroid Total Diameter: the overall diameter of the top load. The total diameter should be about 3 or 4 times the ring diameter. " +
                "Only use this input for second toriod.";
        }
        #endregion
        // ------- End Toroid Parameter Things -------

        // ------- Sphere Parameter Things -------

        #region Sphere Parameters
        private void TxtSphereDiameter_GotFocus(object sender, RoutedEventArgs e) {
            // As with the incline angle, an empty box reaches the calculations as 0 through
            // NumberValidation.
            lblMainHelp.Text = "Sphere Diameter: The diameter of the top load sphere. " +
                "Leave this input empty or enter zero if no sphere is used. If the diameter is unknown, measure the circumference and divide by pi.";
        }
        #endregion
        // ------- End Sphere Parameter Things -------

        // ------- MMC Cap Bank Things -------

        #region MMC Cap Bank Parameters
        private void TxtMMCCapacitance_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Capacitance Of Individual Caps: This is the capacitance value of a single capacitor in the MMC array " +
                "(not the total capacitance of the MMC array). " +
                "Typical values are 0.01 uF to 0.15 uF.";
        }

        private void TxtMMCVoltage_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "DC Voltage Of Individual Caps: This is the DC voltage rating for a single capacitor in the array " +
                "(not the total voltage rating of the MMC array). " +
                "Typical values are 1.5 kV to 2 kV.";
        }

        private void TxtMMCDesiredCapacitance_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Desired Total MMC Capacitance: The desired total capacitance of the MMC array. " +
                "Typical values: 5 nF to 35 nF. (Optional)";
        }

        private void TxtMMCMaxCaps_GotFocus(object sender, RoutedEventArgs e) {
            // When this box is empty, intMMCMaxCaps keeps its default of 250.
            lblMainHelp.Text = "Maximum Capacitors In Array: The maximum number of capacitors in the MMC array. " +
                "Use this input to limit the number of array configuratios to the specified number of capacitors. (Optional).";
        }
        #endregion
        // ------- End MMC Cap Bank Things -------

        // ------- Primary Calculator Things -------

        #region Primary Coil Calculator Parameters
        private void TxtPrimaryCalcWireDiameter_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Primary Coil Wire Diameter: The diameter of the wire conductor or tubing used to wind the primary coil. " +
            "Do not include insulation thickness. " +
            "Typical values: 0.1 inch (0.25 cm) wire or 0.25 inch (0.64 cm) copper tubing.";
        }

        private void TxtPrimaryCalcWireSpacing_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Primary Coil Wire Spacing: The space between the primary coil turns. Include any insulation thickness. " +
                "Typical values: 0.25 to 1 inch (0.6 to 2.5 cm).";
        }

        private void TxtPrimaryCalcHoleDiameter_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Coil Center Hole Diameter: The primary coil center hole diameter is measured between the inside edges of the first turn. " +
                "The secondary coil must fit inside this hole. " +
            "Typical values: 2 inches (5 cm) larger than secondary coil diameter.";
        }

        private void TxtPrimaryCalcAngle_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Primary Coil Incline Angle: The incline angle should generally be between 0 - 30 degrees. " +
                            "Angles up to 90 degrees can be used. " +
                            "Leave this input empty or enter zero if using a flat primary coil.";
        }

        private void TxtPrimaryCalcDesiredInductance_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Desired Total Coil Inductance: The desired inductance of the primary coil.";
        }
        #endregion
        // ------- End Primary Calculator Things -------

        // ------- Secondary Calculator Things -------

        #region Secondary Coil Calculator Parameters
        private void TxtSecondaryCalcAWG_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Secondary Magnet Wire AWG: The gauge of the secondary coil magnet wire in AWG. " +
                "Typical values: 22 to 26";
        }

        private void TxtSecondaryCalcFormDiameter_GotFocus(object sender, RoutedEventArgs e) {
            lblMainHelp.Text = "Secondary Coil Form Diameter: The outside diameter of the secondary coil form. 4\" PVC is usually 4.4\" diameter. " +
                "Typical values: 4.4 to 6.6 inches (10 to 17 cm).";
        }
        #endregion
        // ------- End Secondary Calculator Things -------

        // ******** Validation Stuff ********

        #region Validation
        private double NumberValidation(string strInput, string strControlName, double dblMaximumInput,
                                        double dblMinimumInput, bool bolConvertable, double dblConversionFactor, ref bool bolErrorFlag) {
            // Turns one text box's text into a number and colors that box. Blank text gives 0 on a
            // white box with no error. Text that is too long or won't parse gives 0 on a pink box,
            // sets bolErrorFlag and adds a log line. A number that parses is returned even when it
            // lies outside the range; it only turns the box yellow. The flag is cleared at entry,
            // so a caller's stale error goes away on the next good value.
            double dblInput = 0;
            bolErrorFlag = false;

            // strControlName must be the x:Name of a TextBox in this window. The result of
            // FindName is used without a null check, so any other name makes the background
            // assignments below throw.
            TextBox box = this.FindName(strControlName) as TextBox;
            // strInput must not be null, since Trim is called on it directly.
            strInput = strInput.Trim();

            // Blank input counts as "not entered" rather than as an error. The caller gets 0, the
            // same as a typed zero, but the box stays white.
            if (string.IsNullOrWhiteSpace(strInput)) {
                box.Background = Brushes.White;
                return 0;
            }

            // Checked before parsing, so anything of 9 or more characters is rejected even if it
            // is a valid number. For example, "12345678" passes this check and "123456789" does
            // not.
            if (strInput.Length >= 9) {
                strMessageLog += "\r\n" + strControlName + " input has exceeded maximum length.";
                box.Background = Brushes.Pink;
                bolErrorFlag = true;
                return 0;
            }

            // TryParse uses the current culture's default number style, so a group separator such
            // as "1,000" under a comma-grouping culture parses as 1000.
            bool bolTest = double.TryParse(strInput, out dblInput);

            if (!bolTest) {
                box.Background = Brushes.Pink;
                strMessageLog += "\r\nCould not parse " + strControlName + " input.";
                bolErrorFlag = true;
                return 0;
            }

            // The conversion runs before the range test, so dblMaximumInput and dblMinimumInput
            // are compared with the converted value. For example, with bolMetric set, a factor of
            // 0.393701 turns 10 into about 3.937 before the limits are applied.
            if (bolMetric && bolConvertable) {
                dblInput *= dblConversionFactor;
            }

            // Out-of-range values are a yellow warning only: the value is still returned and
            // bolErrorFlag stays false. The lower bound is inclusive, so with a minimum of 0 a
            // typed "0" or any negative number turns yellow, while an empty box stays white.
            if (dblInput > dblMaximumInput) {
                box.Background = Brushes.Yellow;
            }
            else if (dblInput <= dblMinimumInput) {
                box.Background = Brushes.Yellow;
            }
            else {
                box.Background = Brushes.White;
            }

            return dblInput;
        }

        private void ValidateDesign(string strLarger, string strSmaller, ref bool bolLargerDesignError, ref bool bolSmallerDesignError, double dblMultiplier) {
            // Checks that one dimension is more than dblMultiplier times another, for example that
            // a larger diameter leaves room for a smaller one. Both ref flags always end with the
            // same value, except on the early clears, so the two related boxes are marked
            // together. The strings are compared without metric conversion; because both are
            // scaled alike, the ratio test does not depend on the unit.
            double dblLarger = 0, dblSmaller = 0;

            // A blank string clears only its own flag here. Its value stays 0, so the zero check
            // below then clears both flags anyway.
            if (!string.IsNullOrWhiteSpace(strLarger)) {
                try {
                    dblLarger = Convert.ToDouble(strLarger);
                }
                catch (FormatException) {
                    strMessageLog += "\r\nFormatException Error in ValidateDesign(): strLarger is not a number in a valid format.";
                }
                catch (OverflowException) {
                    strMessageLog += "\r\nOverflowException Error in ValidateDesign(): strLarger represents a number that is less than MinValue or greater than MaxValue.";
                }
            }
            else {
                bolLargerDesignError = false;
            }

            if (!string.IsNullOrWhiteSpace(strSmaller)) {
                try {
                    dblSmaller = Convert.ToDouble(strSmaller);
                }
                catch (FormatException) {
                    strMessageLog += "\r\nFormatException Error in ValidateDesign(): strSmaller is not a number in a valid format.";
                }
                catch (OverflowException) {
                    strMessageLog += "\r\nOverflowException Error in ValidateDesign(): strSmaller represents a number that is less than MinValue or greater than MaxValue.";
                }
            }
            else {
                bolSmallerDesignError = false;
            }

            // The comparison needs both values; if either is missing or 0, neither box is marked.
            if (dblLarger == 0 || dblSmaller == 0) {
                bolLargerDesignError = false;
                bolSmallerDesignError = false;
                return;
            }
            // For example, with a larger value of "5", a smaller value of "4.4" and a multiplier
            // of 1.2: 4.4 × 1.2 = 5.28, and 5 ≤ 5.28, so both flags are set. A larger value of "6"
            // would exceed 5.28 and clear them.
            if (dblLarger <= (dblSmaller * dblMultiplier)) {
                bolLargerDesignError = true;
                bolSmallerDesignError = true;
            }
            else {
                bolLargerDesignError = false;
                bolSmallerDesignError = false;
            }
        }

        private void SetBackgroundColor() {
            // Resets the seven checked boxes, then paints them pink from the flags. Yellow range
            // warnings from NumberValidation are kept. Any other color, including an earlier pink,
            // goes back to white first, so pink stays only while a flag is still set. The != is a
            // reference comparison with Brushes.Yellow, so it relies on that being the same brush
            // object NumberValidation assigned. The reset must come before the pink pass, or
            // cleared errors would stay pink.
            if (TxtPrimaryCoilHoleDiameter.Background != Brushes.Yellow) {
                TxtPrimaryCoilHoleDiameter.Background = Brushes.White;
            }

            if (TxtSecondaryCoilWindingHeight.Background != Brushes.Yellow) {
                TxtSecondaryCoilWindingHeight.Background = Brushes.White;
            }

            if (TxtSecondaryCoilFormDiameter.Background != Brushes.Yellow) {
                TxtSecondaryCoilFormDiameter.Background = Brushes.White;
            }

            if (TxtToroidRingDiameter1.Background != Brushes.Yellow) {
                TxtToroidRingDiameter1.Background = Brushes.White;
            }

            if (TxtToroidTotalDiameter1.Background != Brushes.Yellow) {
                TxtToroidTotalDiameter1.Background = Brushes.White;
            }

            if (TxtToroidRingDiameter2.Background != Brushes.Yellow) {
                TxtToroidRingDiameter2.Background = Brushes.White;
            }

            if (TxtToroidTotalDiameter2.Background != Brushes.Yellow) {
                TxtToroidTotalDiameter2.Background = Brushes.White;
            }


            // Pink overrides yellow: a box that is both out of range and in error shows as an
            // error.
            if (bolPrimaryCoilHoleDiameterInputError || bolPrimaryCoilHoleDiameterDesignError) {
                TxtPrimaryCoilHoleDiameter.Background = Brushes.Pink;
            }

            if (bolSecondaryCoilWindingHeightInputError || bolSecondaryCoilWindingHeightDesignError) {
                TxtSecondaryCoilWindingHeight.Background = Brushes.Pink;
            }

            if (bolSecondaryCoilFormDiameterInputError || bolSecondaryCoilFormDiameterDesignError1 || bolSecondaryCoilFormDiameterDesignError2) {
                TxtSecondaryCoilFormDiameter.Background = Brushes.Pink;
            }

            if (bolToroidRingDiameter1InputError || bolToroidRingDiameter1DesignError) {
                TxtToroidRingDiameter1.Background = Brushes.Pink;
            }

            if (bolToroidTotalDiameter1InputError || bolToroidTotalDiameter1DesignError) {
                TxtToroidTotalDiameter1.Background = Brushes.Pink;
            }

            if (bolToroidRingDiameter2InputError || bolToroidRingDiameter2DesignError) {
                TxtToroidRingDiameter2.Background = Brushes.Pink;
            }

            if (bolToroidTotalDiameter2InputError || bolToroidTotalDiameter2DesignError) {
                TxtToroidTotalDiameter2.Background = Brushes.Pink;
            }
        }
        #endregion

        // ******** Calculator Returns ********
        #region Calculator Returns
        private string FormatOutputLabel(double dblInput, string strSuffix) {
            // Formats a result with fewer decimals as its size grows. Examples: 0.005 gives
            // "0.0050 uF", 0.5 gives "0.500", 5.305 gives "5.31 nF", 82.9 gives "82.9 uF", 462.7
            // gives "463 W", and 500000 gives "500,000 Ω" with the culture's group separator. NaN
            // becomes an empty string, and exact zero becomes "0" plus the suffix. An empty suffix
            // leaves a trailing space.
            if (double.IsNaN(dblInput)) {
                return "";
            }
            if (dblInput == 0) {
                return "0 " + strSuffix;
            }
            // Negative values are also below this threshold, so they always get four decimals.
            if (dblInput <= 0.01) {
                try {
                    return dblInput.ToString("N4") + " " + strSuffix;
                }
                catch (FormatException) {
                    return "";
                }
            }

            if (dblInput <= 1) {
                try {
                    return dblInput.ToString("N3") + " " + strSuffix;
                }
                catch (FormatException) {
                    return "";
                }
            }

            if (dblInput <= 10) {
                try {
                    return dblInput.ToString("N2") + " " + strSuffix;
                }
                catch (FormatException) {
                    return "";
                }
            }

            if (dblInput <= 100) {
                try {
                    return dblInput.ToString("N1") + " " + strSuffix;
                }
                catch (FormatException) {
                    return "";
                }
            }

            // Everything above 100 is rounded to a whole number.
            try {
                return dblInput.ToString("N0") + " " + strSuffix;
            }
            catch (FormatException) {
                return "";
            }
        }

        public void PFC() {
            // The result is reset first, so the early return leaves 0 and not a figure from an
            // earlier call. strPFC is blanked before DisplayOutput, so no stale text is passed on
            // when an input is missing.
            dblPFC = 0;

            if (dblNstOutputVoltage == 0 || dblNstOutputCurrent == 0 || dblNstInputFrequency == 0 || dblNstInputVoltage == 0) {
                strPFC = "";
                DisplayOutput();
                return;
            }

            // Computes kV × mA / (2π × f × Vin²), then multiplies by 1E6 to get µF. For example,
            // 15 kV, 30 mA, 60 Hz and 120 V give 450 / (376.99 × 14400) ≈ 8.29e-5, which × 1E6 ≈
            // 82.9 uF.
            dblPFC = (dblNstOutputVoltage * dblNstOutputCurrent / (2 * Math.PI * dblNstInputFrequency *
                                                               (dblNstInputVoltage * dblNstInputVoltage))) * 1E6;
            strPFC = FormatOutputLabel(dblPFC, "uF");
            DisplayOutput();
        }

        public void NST() {
            // All four results are zeroed together so they stay consistent when the guard below
            // returns early. Only voltage and current are needed, and the current check keeps the
            // impedance division below from dividing by zero.
            dblNSTWatts = 0;
            dblMaxArcLength = 0;
            dblNSTVA = 0;
            dblNSTImpedance = 0;

            if (dblNstOutputVoltage == 0 || dblNstOutputCurrent == 0) {
                strNSTVA = "";
                strNSTImpedance = "";
                strNSTWatts = "";
                strMaxArcLength = "";
                DisplayOutput();
                return;
            }

            // For example, 15 kV × 30 mA gives 450 VA. The empty suffix leaves the unit off the
            // label.
            dblNSTVA = dblNstOutputVoltage * dblNstOutputCurrent;
            strNSTVA = FormatOutputLabel(dblNSTVA, "");

            // Converts kV to V and mA to A: 15000 / 0.03 = 500,000 Ω.
            dblNSTImpedance = dblNstOutputVoltage * 1000 / (dblNstOutputCurrent / 1000);
            strNSTImpedance = FormatOutputLabel(dblNSTImpedance, "Ω");

            // Scales VA by (0.6/√VA + 1). For 450 VA: 0.6/21.21 ≈ 0.0283, so 1.0283 × 450 ≈ 462.7
            // W.
            dblNSTWatts = ((0.6 / Math.Pow(dblNSTVA, 0.5)) + 1) * dblNSTVA;
            strNSTWatts = FormatOutputLabel(dblNSTWatts, "W");

            // 1.7 × √462.7 ≈ 36.6 in for the example above.
            dblMaxArcLength = 1.7 * Math.Sqrt(dblNSTWatts);
            // Converts to centimetres only to build the label (36.6 × 2.54 ≈ 92.9 cm). It then
            // multiplies by 0.393701, so dblMaxArcLength ends back in inches, give or take
            // rounding in the two factors.
            if (bolMetric) {
                dblMaxArcLength *= 2.54;
                strMaxArcLength = FormatOutputLabel(dblMaxArcLength, "cm");
                dblMaxArcLength *= 0.393701;
            }
            else {
                strMaxArcLength = FormatOutputLabel(dblMaxArcLength, "in");
            }

            DisplayOutput();
        }

        public void OptCap() {
            // All six results are reset together before the guard. Input voltage is not part of
            // these formulas, so it is not checked.
            dblOptimumResonateCapacitance = 0;
            dblOptimumLTRStaticCapacitance = 0;
            dblOptimumLTRSyncCapacitance = 0;
            dblOptimumResonateCapJoules = 0;
            dblOptimumStaticCapJoules = 0;
            dblOptimumSyncJoules = 0;

            if (dblNstOutputVoltage == 0 || dblNstOutputCurrent == 0 || dblNstInputFrequency == 0) {
                strOptimumResonateCapacitance = "";
                strOptimumLTRStaticCapacitance = "";
                strOptimumLTRSyncCapacitance = "";
                strOptimumResonateCapJoules = "";
                strOptimumStaticCapJoules = "";
                strOptimumSyncCapJoules = "";
                DisplayOutput();
                return;
            }

            // kV/mA is in megohms, so 1/(2π·Z·f) gives µF, and × 1000 gives nF. For 15 kV, 30 mA
            // and 60 Hz: 1000 / (2π × 0.5 × 60) ≈ 5.31 nF.
            dblOptimumResonateCapacitance = 1000 / (2 * Math.PI * (dblNstOutputVoltage / dblNstOutputCurrent) *
                                            dblNstInputFrequency);
            strOptimumResonateCapacitance = FormatOutputLabel(dblOptimumResonateCapacitance, "nF");

            // The static value is the resonant value times 1.618: 5.305 × 1.618 ≈ 8.58 nF in the
            // example.
            dblOptimumLTRStaticCapacitance = (dblOptimumResonateCapacitance * 1.618);
            strOptimumLTRStaticCapacitance = FormatOutputLabel(dblOptimumLTRStaticCapacitance, "nF");

            // For the example inputs: 30 / 120 = 0.25, divided by 15 ≈ 0.01667, × 1000 = 16.67, ×
            // 0.83 ≈ 13.8 nF.
            dblOptimumLTRSyncCapacitance = (0.83 * ((dblNstOutputCurrent / (2 * dblNstInputFrequency) /
                                                    dblNstOutputVoltage) * 1000));
            strOptimumLTRSyncCapacitance = FormatOutputLabel(dblOptimumLTRSyncCapacitance, "nF");

            // Uses 0.5·V²·C with the kV value multiplied by 1.414 (≈√2). kV² × nF is millijoules,
            // so dividing by 1000 gives joules: 0.5 × 21.21² × 5.305 / 1000 ≈ 1.19 J. The two
            // lines below apply the same formula to the static and sync capacitances.
            dblOptimumResonateCapJoules = (0.5 * Math.Pow(dblNstOutputVoltage * 1.414, 2) * dblOptimumResonateCapacitance / 1000);
            strOptimumResonateCapJoules = FormatOutputLabel(dblOptimumResonateCapJoules, "");

            dblOptimumStaticCapJoules = (0.5 * Math.Pow(dblNstOutputVoltage * 1.414, 2) * dblOptimumLTRStaticCapacitance / 1000);
            strOptimumStaticCapJoules = FormatOutputLabel(dblOptimumStaticCapJoules, "");

            dblOptimumSyncJoules = (0.5 * Math.Pow(dblNstOutputVoltage * 1.414, 2) * dblOptimumLTRSyncCapacitance / 1000);
            strOptimumSyncCapJoules = FormatOutputLabel(dblOptimumSyncJoules, "");

            DisplayOutput();
        }

        private void NeededPrimaryInductance() {
            // Unlike the other calculations, this one calls PrimaryCoilParameters after
            // DisplayOutput on both paths. The primary coil step therefore runs even when this
            // result is blank.
            dblNeededPrimaryInductance = 0;

            if (dblPrimaryCapacitance == 0 || dblSecondaryResonateFrequency == 0) {
                strNeededPrimaryInductance = "";
                DisplayOutput();
                PrimaryCoilParameters();
                return;
            }

            // Solves the resonance formula f = 1/(2π√(LC)) for L, with f converted from kHz to Hz
            // and C from nF to F. For example, 200 kHz and 10 nF give 1 / (39.48 × 4e10 × 1e-8) ≈
            // 6.33e-5 H, which × 1E6 ≈ 63.3 uH.
            dblNeededPrimaryInductance = 1 / ((4 * Math.Pow(Math.PI, 2))
                                              * (Math.Pow((dblSecondaryResonateFrequency * 1000), 2))
                                              * (dblPrimaryCapacitance * 0.000000001));

            dblNeededPrimaryInductance *= 1E6;
            strNeededPrimaryInductance = FormatOutputLabel(dblNeededPrimaryInductance, "uH");

            DisplayOutput();

            PrimaryCoilParameters();
        }
        #endregion
    }
}
