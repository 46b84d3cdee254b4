/*
 * Clears the secondary-coil result grid, checks a remote XML file for a newer release, and runs
 * four small calculators: Ohm's law, plate capacitance, peak/RMS and dV/dT. Each calculator reads
 * numeric input fields of the window, stores its formatted results in string fields, then calls
 * DisplayMiscCalcOutput. That method rebuilds the shared output block from every such string, so
 * results from the other calculators stay visible. The update check reports through message boxes
 * and appends each outcome to strMessageLog. The focus handlers only set the text and maximum
 * width of lblMainHelp.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;

namespace TeslaMap9._0._0
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        //************************************************************************************************ Main Window Methods
        #region Main Methods

        

        // Clear output fields
        #region Clear Output

        private void ClearSecondaryCalcOutput()
        {
            // Walks the 25 result rows, numbered 0 through 24, and blanks the ten labels of each
            // row, finding them by name suffix. Every row must have all ten labels registered
            // under these names, because the result of FindName is cast and used with no null
            // check. The shared SecondaryCalcOutput fields are reassigned on each pass, so
            // afterwards they point at the row 24 labels.
            for (int I = 0; I <= 24; I++)
            {
                // The name is built as a prefix plus the row index, so row 3 resolves
                // "lblSecondaryCalcTurn3".
                SecondaryCalcOutputTurn = (Label)this.FindName("lblSecondaryCalcTurn" + I.ToString());
                SecondaryCalcOutputTurn.Content = "";
                SecondaryCalcOutputHeight = (Label)this.FindName("lblSecondaryCalcHeight" + I.ToString());
                SecondaryCalcOutputHeight.Content = "";
                SecondaryCalcOutputWireLength = (Label)this.FindName("lblSecondaryCalcWireLength" + I.ToString());
                SecondaryCalcOutputWireLength.Content = "";
                SecondaryCalcOutputWireWeight = (Label)this.FindName("lblSecondaryCalcWireWeight" + I.ToString());
                SecondaryCalcOutputWireWeight.Content = "";
                SecondaryCalcOutputInductance = (Label)this.FindName("lblSecondaryCalcInductance" + I.ToString());
                SecondaryCalcOutputInductance.Content = "";
                SecondaryCalcOutputCapacitance = (Label)this.FindName("lblSecondaryCalcCapacitance" + I.ToString());
                SecondaryCalcOutputCapacitance.Content = "";
                SecondaryCalcOutputOptimumTopLoad = (Label)this.FindName("lblSecondaryCalcOptimumTopLoad" + I.ToString());
                SecondaryCalcOutputOptimumTopLoad.Content = "";
                SecondaryCalcOutputResonateF = (Label)this.FindName("lblSecondaryCalcResonateF" + I.ToString());
                SecondaryCalcOutputResonateF.Content = "";
                SecondaryCalcOutputHW = (Label)this.FindName("lblSecondaryCalcHW" + I.ToString());
                SecondaryCalcOutputHW.Content = "";
                // This label family uses the prefix "lblSecondaryResistance" rather than the
                // "lblSecondaryCalc" pattern of the others, and any rename in the markup must keep
                // that prefix.
                SecondaryCalcOutputResistance = (Label)this.FindName("lblSecondaryResistance" + I.ToString());
                SecondaryCalcOutputResistance.Content = "";

                //Clear Background Colors
                SecondaryCalcOutputTurn.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                // Each label gets its own white brush from a new BrushConverter, which resets any
                // highlight color set on the row by other code.
                SecondaryCalcOutputHeight.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                SecondaryCalcOutputWireLength.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                SecondaryCalcOutputWireWeight.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                SecondaryCalcOutputInductance.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                SecondaryCalcOutputCapacitance.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                SecondaryCalcOutputOptimumTopLoad.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                SecondaryCalcOutputResonateF.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                SecondaryCalcOutputHW.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
                SecondaryCalcOutputResistance.Background = new BrushConverter().ConvertFromString("#ffffff") as SolidColorBrush;
            }
        }

        #endregion

        #region Check for Update
        /// <summary>
        /// Menu handler that fetches the update XML, checks that its schema marker matches, and
        /// compares the advertised version with dblThisVersion. If a newer version exists it offers
        /// to open the advertised download page. Most failures show an error box, append a line to
        /// strMessageLog and return early. The outer catch takes whatever the inner handlers do
        /// not, such as missing elements or a version string that is not a number.
        /// </summary>
        private void UpdateToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Every log entry starts with "\r\n", so strMessageLog grows one line per event.
            strMessageLog += "\r\nStarting check for updated version at: http://www.coilcalc.example/update.xml.";
            //Get the user browser to the site, if needed.
            string UpdateUrl = "http://www.coilcalc.example/download.html";
            //Try to load the document
            try
            {
                //Create a new XmlDocument
                XmlDocument XmlDoc;
                // Reading with DtdProcessing set to Prohibit makes the reader throw when the
                // document contains a DTD, and the outer catch then reports it.
                using (XmlTextReader xReader = new XmlTextReader("http://www.coilcalc.example/update.xml") { DtdProcessing = DtdProcessing.Prohibit })
                {
                    XmlDoc = new XmlDocument();
                    // With no resolver, XmlDocument does not try to fetch external resources that
                    // the document references.
                    XmlDoc.XmlResolver = null;
                    try
                    {
                        // Any network or parse failure during loading stops the check here with
                        // its own message.
                        XmlDoc.Load(xReader);
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show("Sorry, I could not check for a newer version. The xml file could not be loaded. Error: " + error.Message + "\r\nPlease visit www.coilcalc.example for updated versions.", "Update Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        strMessageLog += "\r\nCould not check for a newer version. Could not load the xml document.";
                        return;
                    }

                    //Check the base version. If it doesn't match what our routine expects, something is wrong.
                    string BaseVer = "";
                    // SelectSingleNode returns null when the root is not "teslamap" or has no
                    // "ver" attribute. Reading Value then throws, and the catch below reports that
                    // the file is incompatible.
                    try
                    {
                        //Grab the 'ver' attribute from the 'teslamap' node
                        BaseVer = XmlDoc.SelectSingleNode("/teslamap/@ver").Value;
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show("Sorry, I could not check for a newer version. The update check in this version is incompatible with the current check routine. Error: " + error.Message + "\r\nPlease visit www.coilcalc.example for updated versions.", "Update Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        strMessageLog += "\r\nCould not check for a newer version. The newest version could not be determined.";
                        return;
                    }
                    // The document layout is accepted only when the marker is exactly the string
                    // "1". A value such as "2" stops the check before any element is read.
                    if (BaseVer != "1")
                    {
                        //We failed so communicate that to the user.
                        MessageBox.Show("Sorry, I could not check for a newer version. The update check in this version is incompatible with the current check routine.\r\nPlease visit www.coilcalc.example for updated versions.", "Update Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        strMessageLog += "\r\nCould not check for a newer version. Version incompatibility.";
                        return;
                    }

                    //Getting the nodes.
                    XmlNodeList VersionNodeList = XmlDoc.GetElementsByTagName("version");
                    // Only the first "version" and "url" elements are used. If either is missing,
                    // the indexer yields null, InnerText throws, and the outer catch reports the
                    // error.
                    string strNewestVersion = VersionNodeList[0].InnerText;
                    XmlNodeList UrlNodeList = XmlDoc.GetElementsByTagName("url");
                    UpdateUrl = UrlNodeList[0].InnerText;
                    Uri ParsedUrl;
                    // The advertised URL is kept only if it parses as an absolute URI with the
                    // http or https scheme. For example, a relative path or a "file" URI is
                    // replaced by the built-in download page.
                    if (!Uri.TryCreate(UpdateUrl, UriKind.Absolute, out ParsedUrl) || (ParsedUrl.Scheme != Uri.UriSchemeHttp && ParsedUrl.Scheme != Uri.UriSchemeHttps))
                    {
                        UpdateUrl = "http://www.coilcalc.example/download.html";
                    }
                    // An empty or whitespace version string stops the check before the numeric
                    // conversion.
                    if (string.IsNullOrWhiteSpace(strNewestVersion))
                    {
                        //We failed so communicate that to the user.
                        MessageBox.Show("Sorry, I could not check for a newer version. The update check in this version is incompatible with the current check routine.\r\nPlease visit www.coilcalc.example for updated versions.", "Update Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        strMessageLog += "\r\nCould not check for a newer version. The newest version check returned null.";
                        return;
                    }
                    // Parsing uses the invariant culture so "9.1" reads as 9.1 under any locale. A
                    // non-numeric string throws FormatException, which the outer catch handles.
                    // The comparison is numeric, so "9.10" equals 9.1 and does not count as newer.
                    double dblNewestVersion = Convert.ToDouble(strNewestVersion, System.Globalization.CultureInfo.InvariantCulture);
                    if (dblThisVersion < dblNewestVersion)
                    {
                        // Only a Yes answer launches anything. No logs the decline and returns
                        // before the completion entry.
                        if (MessageBox.Show("A newer version is available.\r\nWould you like to visit www.coilcalc.example?", "Update", MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                        {
                            // Process.Start with a URL asks the shell to open it with the default
                            // handler.
                            try
                            {
                                //Open the URL in the default browser.
                                System.Diagnostics.Process.Start(UpdateUrl);
                            }
                            catch (System.ComponentModel.Win32Exception WE)
                            {
                                // For this one specific error code, the user is told the browser
                                // could not be launched. Any other Win32Exception falls back to
                                // starting IExplore.exe with the URL as its argument.
                                if (WE.ErrorCode == -2147467259)
                                {
                                    MessageBox.Show("Sorry, could not launch the browser. Error: " + WE.Message + "\r\nPlease visit www.coilcalc.example for updated versions.", "Update Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                    strMessageLog += "\r\nCould not launch the browser. Error: " + WE.Message;
                                }
                                else
                                {
                                    try
                                    {
                                        //Trying to force IE.
                                        System.Diagnostics.Process.Start("IExplore.exe", UpdateUrl);
                                    }
                                    catch
                                    {
                                        MessageBox.Show("Sorry, could not launch the browser.\r\nPlease visit www.coilcalc.example for updated versions.", "Update Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                        strMessageLog += "\r\nAttempted to force IExplore.exe unsuccessfully.";
                                        // A failed fallback returns at once, so neither the
                                        // "Visited" nor the completion entry is logged.
                                        return;
                                    }
                                }
                            }
                            catch (Exception error)
                            {
                                // Non-Win32 failures are reported here, and execution then
                                // continues to the log lines below.
                                MessageBox.Show("Sorry, could not launch the browser. Error: " + error.Message + "\r\nPlease visit www.coilcalc.example for updated versions.", "Update Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                strMessageLog += "\r\nCould not launch the browser. Error: " + error.Message;
                            }
                            // This entry is appended after every launch path that does not return,
                            // including the paths that only showed an error.
                            strMessageLog += "\r\nVisited update URL: " + UpdateUrl;
                        }
                        else
                        {
                            strMessageLog += "\r\nDeclined visit to update URL: " + UpdateUrl;
                            return;
                        }
                    }
                    else
                    {
                        // Equal or older remote versions both count as current. The completion
                        // entry below is logged after this message as well.
                        MessageBox.Show("You are using the most recent version of TeslaMap (ver: " + strThisVersion + ")", "Update", MessageBoxButton.OK, MessageBoxImage.Information);
                        strMessageLog += "\r\nMost recent version in use. This version: " + strThisVersion + ". Newest version: " + strNewestVersion;
                    }
                    strMessageLog += "\r\nCheck for updated version completed successfully. This version: " + strThisVersion + ". Newest version: " + strNewestVersion;
                }
            }
            catch (Exception error)
            {
                // Could not read xml file.  Alert user.
                MessageBox.Show("Sorry, I could not check for a newer version. Error: " + error.Message + "\r\nPlease visit www.coilcalc.example for updated versions.", "Update Error", MessageBoxButton.OK, MessageBoxImage.Error);
                // The full exception text, including the stack trace, goes to the log, while the
                // message box shows only the exception message.
                strMessageLog += "\r\nCould not check for a newer version. Error: " + error.ToString();
            }
        }
        #endregion

        //Methods for calculating. Here is the crux of the program.
        #region Calculations



        // Ohm's Law
        #region Ohms Law Calc
        private void CalculateOhmsLaw()
        {
            //Ohms Law calculations.
            double dblVoltage = 0;
            // The local result variables start at 0, but only the two that the chosen branch
            // computes are ever formatted.
            double dblCurrent = 0;
            double dblResistance = 0;
            double dblPower = 0;

            // Counts the non-zero inputs among voltage, current, resistance and power. A value of
            // 0 means "not given", and negative values still count as given.
            int intCounter = 0;


            // Count the number of exercised input fields.
            if (!(dblOhmsLawVoltage == 0))
            {
                intCounter += 1;
            }

            if (!(dblOhmsLawCurrent == 0))
            {
                intCounter += 1;
            }

            if (!(dblOhmsLawResistance == 0))
            {
                intCounter += 1;
            }

            if (!(dblOhmsLawPower == 0))
            {
                intCounter += 1;
            }


            // The warning is only set for too many inputs. Fewer than two leaves whatever help
            // text is already showing.
            if (intCounter > 2)
            {
                lblMainHelp.Text = "Use only two Ohm's law inputs.";
            }

            // Clear the output unless exactly two values are given.
            if (!(intCounter == 2))
            {

                // With any count other than two, all four result strings are blanked, so the
                // output block drops the Ohm's law lines and keeps the other calculators' results.
                strOhmsLawVoltage = string.Empty;
                strOhmsLawCurrent = string.Empty;
                strOhmsLawResistance = string.Empty;
                strOhmsLawPower = string.Empty;

                DisplayMiscCalcOutput();

            }

            else if (dblOhmsLawVoltage != 0 && dblOhmsLawCurrent != 0)
            {
                // With exactly two inputs the first matching pair in this chain is solved, and the
                // two given values are also reformatted for display. Example: 12 V and 2 A give 6
                // Ω and 24 W.
                dblResistance = dblOhmsLawVoltage / dblOhmsLawCurrent;
                dblPower = dblOhmsLawVoltage * dblOhmsLawCurrent;

                strOhmsLawResistance = FormatOutputLabel(dblResistance, "Ω");
                strOhmsLawPower = FormatOutputLabel(dblPower, "W");
                strOhmsLawVoltage = FormatOutputLabel(dblOhmsLawVoltage, "V");
                strOhmsLawCurrent = FormatOutputLabel(dblOhmsLawCurrent, "A");

                DisplayMiscCalcOutput();

            }
            else if (dblOhmsLawVoltage != 0 && dblOhmsLawResistance != 0)
            {
                // Example: 12 V and 4 Ω give 3 A and 12²/4 = 36 W.
                dblCurrent = dblOhmsLawVoltage / dblOhmsLawResistance;
                dblPower = (Math.Pow(dblOhmsLawVoltage, 2)) / dblOhmsLawResistance;

                strOhmsLawCurrent = FormatOutputLabel(dblCurrent, "A");
                strOhmsLawPower = FormatOutputLabel(dblPower, "W");
                strOhmsLawVoltage = FormatOutputLabel(dblOhmsLawVoltage, "V");
                strOhmsLawResistance = FormatOutputLabel(dblOhmsLawResistance, "Ω");

                DisplayMiscCalcOutput();


            }
            else if (dblOhmsLawVoltage != 0 && dblOhmsLawPower != 0)
            {
                // Example: 12 V and 24 W give 24/12 = 2 A and 144/24 = 6 Ω.
                dblCurrent = dblOhmsLawPower / dblOhmsLawVoltage;
                dblResistance = (Math.Pow(dblOhmsLawVoltage, 2)) / dblOhmsLawPower;

                strOhmsLawCurrent = FormatOutputLabel(dblCurrent, "A");
                strOhmsLawResistance = FormatOutputLabel(dblResistance, "Ω");
                strOhmsLawVoltage = FormatOutputLabel(dblOhmsLawVoltage, "V");
                strOhmsLawPower = FormatOutputLabel(dblOhmsLawPower, "W");

                DisplayMiscCalcOutput();

            }
            else if (dblOhmsLawCurrent != 0 && dblOhmsLawResistance != 0)
            {
                // Example: 2 A and 6 Ω give 12 V and 2²·6 = 24 W.
                dblVoltage = dblOhmsLawCurrent * dblOhmsLawResistance;
                dblPower = Math.Pow(dblOhmsLawCurrent, 2) * dblOhmsLawResistance;

                strOhmsLawVoltage = FormatOutputLabel(dblVoltage, "V");
                strOhmsLawPower = FormatOutputLabel(dblPower, "W");
                strOhmsLawCurrent = FormatOutputLabel(dblOhmsLawCurrent, "A");
                strOhmsLawResistance = FormatOutputLabel(dblOhmsLawResistance, "Ω");

                DisplayMiscCalcOutput();


            }
            else if (dblOhmsLawCurrent != 0 && dblOhmsLawPower != 0)
            {
                // Example: 2 A and 24 W give 24/2 = 12 V and 24/4 = 6 Ω.
                dblVoltage = dblOhmsLawPower / dblOhmsLawCurrent;
                dblResistance = dblOhmsLawPower / Math.Pow(dblOhmsLawCurrent, 2);

                strOhmsLawVoltage = FormatOutputLabel(dblVoltage, "V");
                strOhmsLawResistance = FormatOutputLabel(dblResistance, "Ω");
                strOhmsLawPower = FormatOutputLabel(dblOhmsLawPower, "W");
                strOhmsLawCurrent = FormatOutputLabel(dblOhmsLawCurrent, "A");

                DisplayMiscCalcOutput();

            }
            else if (dblOhmsLawResistance != 0 && dblOhmsLawPower != 0)
            {
                // Example: 6 Ω and 24 W give √144 = 12 V and √4 = 2 A.
                dblVoltage = Math.Sqrt(dblOhmsLawResistance * dblOhmsLawPower);
                dblCurrent = Math.Sqrt(dblOhmsLawPower / dblOhmsLawResistance);

                strOhmsLawVoltage = FormatOutputLabel(dblVoltage, "V");
                strOhmsLawCurrent = FormatOutputLabel(dblCurrent, "A");
                strOhmsLawResistance = FormatOutputLabel(dblOhmsLawResistance, "Ω");
                strOhmsLawPower = FormatOutputLabel(dblOhmsLawPower, "W");

                DisplayMiscCalcOutput();

            }

        }
        #endregion

        // Capacitance
        #region Capacitance Calc

        private void CalculatePlateCapacitance()
        {
            // Needs all three inputs to be non-zero. If any is zero, only the capacitance string
            // is blanked and the output block is redrawn.
            double dblPlateCapacitance = 0;

            if (dblPlateArea == 0 || dblPlateSeparation == 0 || dblPermittivity == 0)
            {
                strPlateCapacitance = string.Empty;
                DisplayMiscCalcOutput();

            }
            else
            {

                // The result is the permittivity times area over separation, scaled by the fixed
                // factor .2248. For example, permittivity 1, area 100 and separation 1 give 22.48.
                dblPlateCapacitance = dblPermittivity * (dblPlateArea / dblPlateSeparation) * .2248;

                // Results under 1000 are shown as pF. Anything larger is divided by 1000 and shown
                // as nF, so 1500 becomes 1.5 nF.
                if (dblPlateCapacitance < 1000)
                {
                    strPlateCapacitance = FormatOutputLabel(dblPlateCapacitance, "pF");
                }
                else
                {
                    strPlateCapacitance = FormatOutputLabel((dblPlateCapacitance / 1000), "nF");
                }

                DisplayMiscCalcOutput();

            }

        }

        #endregion


        // Peak/RMS
        #region Peak/RMS Calc

        private void CalculatePeakRMS()
        {
            // Both strings are cleared first, so the no-input and two-input branches redraw the
            // output without a peak/RMS line.
            strPeak = string.Empty;
            strRMS = string.Empty;

            double dblRMSResult = 0;
            double dblPeakResult = 0;


            // Exactly one of the two inputs must be non-zero. Zero means "not given", the same as
            // in the Ohm's law calculator.
            if ((dblRMS == 0 && dblPeak == 0))
            {
                DisplayMiscCalcOutput();
            }

            else if (dblRMS != 0 && dblPeak != 0)
            {
                DisplayMiscCalcOutput();
                lblMainHelp.Text = "Only use one input (Peak or RMS).";

            }

            else
            {
                if (dblRMS != 0)
                {
                    // Example: 100 RMS becomes 141.4 Peak.
                    dblPeakResult = dblRMS * 1.414;

                    strPeak = FormatOutputLabel(dblPeakResult, "Peak");
                    strRMS = FormatOutputLabel(dblRMS, "RMS");
                }
                else
                {
                    // Example: 100 Peak becomes 70.7 RMS.
                    dblRMSResult = dblPeak * 0.707;

                    strRMS = FormatOutputLabel(dblRMSResult, "RMS");
                    strPeak = FormatOutputLabel(dblPeak, "Peak");
                }

                DisplayMiscCalcOutput();

            }


        }

        #endregion


        // dV/dT
        #region dV/dT Calc

        private void Calculate_dVdT()
        {
            // dbl_dVdT is a window field rather than a local, and it is reset to 0 so that a blank
            // input leaves no earlier result in it.
            dbl_dVdT = 0;

            if (dbl_dVdT_Voltage == 0 || dbl_dVdT_Frequency == 0)
            {
                str_dVdT = string.Empty;
                DisplayMiscCalcOutput();
            }
            else
            {
                // The result multiplies the fixed factors 6.28318 and 1.414, scales the frequency
                // input by 1000, and scales the product by .000001. Example: 10 and 1 give 6.28318
                // × 14.14 × 1000 × .000001 ≈ 0.0888.
                dbl_dVdT = (6.28318) * ((dbl_dVdT_Voltage * 1.414)) * ((dbl_dVdT_Frequency * 1000)) * (.000001);
                str_dVdT = FormatOutputLabel(dbl_dVdT, "V/uS");
                DisplayMiscCalcOutput();
            }

        }

        #endregion


        // Output Display
        #region Misc Output Display Method

        public void DisplayMiscCalcOutput()
        {

            // Rebuilds the whole output block from the shared result strings in a fixed order:
            // Ohm's law, plate capacitance, peak/RMS, then dV/dT. Setting Text to empty removes
            // the previous inlines. Each present value is shown as a plain label followed by a
            // bold run. Empty or whitespace strings are skipped, which is how the calculators hide
            // their section.
            TxtMiscCalcOutput.Text = "";

            // A single Run variable is reused, and each non-empty section gets a newly created
            // bold run.
            Run BoldRun;


            if (!(string.IsNullOrWhiteSpace(strOhmsLawVoltage)))
            {
                TxtMiscCalcOutput.Inlines.Add("Voltage: ");
                BoldRun = new Run(strOhmsLawVoltage) { FontWeight = FontWeights.Bold };
                TxtMiscCalcOutput.Inlines.Add(BoldRun);
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());

            }

            if (!(string.IsNullOrWhiteSpace(strOhmsLawCurrent)))
            {
                TxtMiscCalcOutput.Inlines.Add("Current: ");
                BoldRun = new Run(strOhmsLawCurrent) { FontWeight = FontWeights.Bold };
                TxtMiscCalcOutput.Inlines.Add(BoldRun);
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());

            }

            if (!(string.IsNullOrWhiteSpace(strOhmsLawResistance)))
            {
                TxtMiscCalcOutput.Inlines.Add("Resistance: ");
                BoldRun = new Run(strOhmsLawResistance) { FontWeight = FontWeights.Bold };
                TxtMiscCalcOutput.Inlines.Add(BoldRun);
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());

            }

            if (!(string.IsNullOrWhiteSpace(strOhmsLawPower)))
            {
                TxtMiscCalcOutput.Inlines.Add("Power: ");
                BoldRun = new Run(strOhmsLawPower) { FontWeight = FontWeights.Bold };
                TxtMiscCalcOutput.Inlines.Add(BoldRun);
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());
                // The extra break after Power, and after each later section, leaves a blank line
                // between calculator groups.
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());

            }

            if (!(string.IsNullOrWhiteSpace(strPlateCapacitance)))
            {
                TxtMiscCalcOutput.Inlines.Add("Plate Capacitance: ");
                BoldRun = new Run(strPlateCapacitance) { FontWeight = FontWeights.Bold };
                TxtMiscCalcOutput.Inlines.Add(BoldRun);
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());

            }

            // The peak/RMS line is written when either string is set, as "Peak value = RMS value"
            // with no leading label.
            if (!(string.IsNullOrWhiteSpace(strPeak)) || (!(string.IsNullOrWhiteSpace(strRMS))))
            {
                BoldRun = new Run(strPeak + " = " + strRMS) { FontWeight = FontWeights.Bold };
                TxtMiscCalcOutput.Inlines.Add(BoldRun);
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());

            }

            if (!(string.IsNullOrWhiteSpace(str_dVdT)))
            {
                TxtMiscCalcOutput.Inlines.Add("dV/dT: ");
                BoldRun = new Run(str_dVdT) { FontWeight = FontWeights.Bold };
                TxtMiscCalcOutput.Inlines.Add(BoldRun);
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());
                TxtMiscCalcOutput.Inlines.Add(new LineBreak());

            }

        }

        #endregion



        // Help
        #region Help

        private void TabMain_GotFocus(object sender, RoutedEventArgs e)
        {
            // Each tab sets its own maximum width for the shared help label, so the help text
            // wraps differently per tab.
            lblMainHelp.MaxWidth = 730;
        }

        private void TabMMCCalc_GotFocus(object sender, RoutedEventArgs e)
        {
            lblMainHelp.MaxWidth = 990;
        }
        private void TabPrimaryCoilCalc_GotFocus(object sender, RoutedEventArgs e)
        {
            lblMainHelp.MaxWidth = 570;
        }

        private void TabSecCoilCalc_GotFocus(object sender, RoutedEventArgs e)
        {
            lblMainHelp.MaxWidth = 1100;
        }


        //Ohm's Law Help
        private void TxtOhmsLawVoltage_GotFocus(object sender, RoutedEventArgs e)
        {
            // All four Ohm's law fields show the same help text, which repeats the rule enforced
            // by CalculateOhmsLaw: exactly two non-zero inputs.
            lblMainHelp.Text = "Ohm's Law is the relationship between Voltage, Current, Resistance and Power. By specifying any 2 values, the remaining 2 values can be resolved. The calculator will only work when any 2 input values are specified.";

        }
        private void TxtOhmsLawCurrent_GotFocus(object sender, RoutedEventArgs e)
        {
            lblMainHelp.Text = "Ohm's Law is the relationship between Voltage, Current, Resistance and Power. By specifying any 2 values, the remaining 2 values can be resolved. The calculator will only work when any 2 input values are specified.";

        }
        private void TxtOhmsLawResistance_GotFocus(object sender, RoutedEventArgs e)
        {
            lblMainHelp.Text = "Ohm's Law is the relationship between Voltage, Current, Resistance and Power. By specifying any 2 values, the remaining 2 values can be resolved. The calculator will only work when any 2 input values are specified.";

        }
        private void TxtOhmsLawPower_GotFocus(object sender, RoutedEventArgs e)
        {
            lblMainHelp.Text = "Ohm's Law is the relationship between Voltage, Current, Resistance and Power. By specifying any 2 values, the remaining 2 values can be resolved. The calculator will only work when any 2 input values are specified.";

        }

        //Capacitance Help
        private void TxtMiscCalcPlateSeparation_GotFocus(object sender, RoutedEventArgs e)
        {
            // The three capacitance fields each describe their own input, and every message ends
            // with the same note about the result.
            lblMainHelp.Text = "Plate Separation: The distance between the plates. The output value is the capacitance between two plates.";
        }
        private void TxtMiscCalcPlateArea_GotFocus(object sender, RoutedEventArgs e)
        {
            lblMainHelp.Text = "Plate Area: The area of one side of one plate. The plate area only accounts for the area of the plates that are overlapping. The output value is the capacitance between two plates.";
        }
        private void TxtMiscCalcPermittivity_GotFocus(object sender, RoutedEventArgs e)
        {
            lblMainHelp.Text = "Permittivity: The permittivity of the insulating material between the plates. The permittivity of air is 1. Permittivity is also known as Dielectric Constant. The output value is the capacitance between two plates.";
        }

        //Peak/RMS Help
        private void TxtMiscCalcRMS_GotFocus(object sender, RoutedEventArgs e)
        {
            // The RMS and Peak messages both repeat the one-input rule that CalculatePeakRMS
            // enforces.
            lblMainHelp.Text = "The RMS input value. Use only one input (Peak or RMS).";

        }
        private void TxtMiscCalcPeak_GotFocus(object sender, RoutedEventArgs e)
        {
            lblMainHelp.Text = "The Peak input value. Use only one input (Peak or RMS).";

        }

        //dV/dT Help
        private void Txt_dVdT_Voltage_GotFocus(object sender, RoutedEventArgs e)
        {
            // The two dV/dT fields share everything after the first sentence, which explains the
            // V/uS unit shown by Calculate_dVdT.
            lblMainHelp.Text = "The voltage applied to the capacitor. The dV/dT is the rate of change of voltage in the capacitor, expressed as V/uS. Capacitors used in Tesla coils should generally be rated at least 2000 V/uS.";

        }
        private void Txt_dVdT_Frequency_GotFocus(object sender, RoutedEventArgs e)
        {
            lblMainHelp.Text = "The frequency applied to the capacitor. The dV/dT is the rate of change of voltage in the capacitor, expressed as V/uS. Capacitors used in Tesla coils should generally be rated at least 2000 V/uS.";

        }

        #endregion

        #endregion
        #endregion

    }
}
