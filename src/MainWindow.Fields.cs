/*
 * Holds the per-window state of the WPF MainWindow: string fields, one double and a set of Label
 * references, with no logic of its own. Because the class is partial, every part of MainWindow
 * reads and writes these private fields as one shared instance state. A method in any part may
 * therefore depend on values that another part has set.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeslaMap9._0._0
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Each string field starts as null under C# default initialization, so code that reads one
        /// before it is set gets null, not an empty string.
        /// </summary>
        private string strPFC;
        private string strOptimumResonateCapJoules, strOptimumStaticCapJoules, strOptimumSyncCapJoules, strOptimumResonateCapacitance;
        private string strOptimumLTRStaticCapacitance, strOptimumLTRSyncCapacitance;
        private string strNSTVA, strNSTImpedance, strNSTWatts;
        private string strMaxArcLength;
        private string strNeededPrimaryInductance, strPrimaryCoilTapTurn, strPrimaryDiameterAtTap, strPrimaryHeightAtTap, strPrimaryWireLengthAtTap;
        private string strPrimaryCoilInductanceCalc, strPrimaryCoilDiameterCalc, strPrimaryCoilHeightCalc, strPrimaryCoilAccumulatedWireLengthCalc;
        private string strSecondaryCoilWireDiameter;
        private string strSecondaryCoilTurns, strSecondaryCoilWireWeight, strSecondaryWireLength;
        private string strSecondaryCoilInductance, strOptimumTopLoadCapacitance, strResonateFrequency, strSecondaryHWRatio;
        private string strSecondaryCoilCapacitance, strToroidCapacitance1, strToroidCapacitance2, strSphereCapacitance;
        private string strTopLoadCapacitance;
        private string strFileName, strOriginalFileName;
        private string strSecondaryCoilWindingHeightCalc;
        private string strSecondaryWireLengthCalc, strSecondaryCoilWireWeightCalc, strSecondaryCoilInductanceCalc;
        private string strSecondaryCoilCapacitanceCalc, strOptimumTopLoadCapCalc, strSecondaryResonateFCalc;
        private string strSecondaryHeightWidthRatioCalc, strSecondaryWireResistanceCalc;
        private string strOhmsLawResistance, strOhmsLawPower, strOhmsLawCurrent, strOhmsLawVoltage;
        private string strPlateCapacitance, strPeak, strRMS, str_dVdT;

        /// <summary>
        /// This is the only numeric field here. It starts at 0 until it is assigned, unlike the
        /// string fields, which start as null.
        /// </summary>
        private double dblMaxArcLength;
        /// <summary>
        /// These Label fields are plain references that are not created here. Each one is null
        /// until it is assigned, so using any of its members before then throws a
        /// NullReferenceException.
        /// </summary>
        private Label MMCOutputSeries;
        private Label MMCOutputVoltage;
        private Label MMCOutputCapacitance;
        private Label PrimaryCalcOutputTurn;
        private Label PrimaryCalcOutputDiameter;
        private Label PrimaryCalcOutputHeight;
        private Label PrimaryCalcOutputLength;
        private Label PrimaryCalcOutputInductance;
        private Label SecondaryCalcOutputTurn;
        private Label SecondaryCalcOutputHeight;
        private Label SecondaryCalcOutputWireLength;
        private Label SecondaryCalcOutputWireWeight;
        private Label SecondaryCalcOutputInductance;
        private Label SecondaryCalcOutputCapacitance;
        private Label SecondaryCalcOutputOptimumTopLoad;
        private Label SecondaryCalcOutputResonateF;
        private Label SecondaryCalcOutputHW;
        private Label SecondaryCalcOutputResistance;
    }
}
