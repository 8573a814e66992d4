/*
 * Reads numeric limits from one XML file into static fields of four nested sections, which callers
 * read through static get-only properties. AssignValues builds the file path, loads the whole
 * document, then scans it with a reader and calls a section's assign method for each section
 * element it finds. Each assign method pulls every value by tag name through the shared
 * GetNodeValue helper. Each section also has a parameterless overload that sets fixed values
 * without any file. All state is static, so every caller in the process sees the same values, and
 * a later AssignValues call overwrites them.
 */
using System;
using System.Xml;
using System.Globalization;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// Static holder for installation, calibration, commissioning and monitoring limits. It is
    /// never instantiated, and values stay at 0 until an Assign method runs.
    /// </summary>
    public class ICTConstants
    {
        /// <summary>
        /// The private constructor stops outside code from creating instances. The nested section
        /// classes can still call the private GetNodeValue because nested types may use the private
        /// members of the type that encloses them.
        /// </summary>
        private ICTConstants()
        {
        }

        /// <summary>
        /// An empty path leaves every value unchanged. Otherwise the file ICT\ICT_Constants.xml
        /// under the given folder is read. isDebugModeEnabled is not used here.
        /// </summary>
        public static void AssignValues(bool isDebugModeEnabled, string constantFilePath)
        {
            string path = constantFilePath;
            // Only the empty string is skipped. A null path fails this test and reaches
            // Path.Combine, which throws ArgumentNullException.
            if (path != string.Empty)
            {
                // The second part uses a fixed backslash separator. For example, "Config" becomes
                // "Config\ICT\ICT_Constants.xml".
                path = System.IO.Path.Combine(path, @"ICT\ICT_Constants.xml");

                // The file is opened twice. The reader only detects which section elements exist,
                // and the loaded document supplies their values.
                XmlTextReader reader = new XmlTextReader(path);
                // Resolvers are set to null so that external entities and DTD references in the
                // file are not fetched.
                reader.XmlResolver = null;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                // A missing file or malformed XML makes Load throw at this point, before the
                // reader is read, so no section gets assigned.
                xmlDoc.Load(path);

                // A section's assign method runs once for each matching element the reader meets.
                // Because each run searches the whole document, a repeated section element assigns
                // the same values again.
                while (reader.Read())
                {
                    // Only start tags are tested. End tags, text and attributes are passed over,
                    // and an empty element such as <Monitoring/> still counts as an element.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Name comparison is exact and case-sensitive, and it includes any
                        // namespace prefix, so "installation" or "x:Installation" matches no
                        // section.
                        if (reader.Name == "Installation")
                        {
                            // A section whose element is absent is not touched. Its values stay at
                            // 0 on the first load, or keep the values from an earlier call.
                            Installation.AssignInstallationConstants(xmlDoc);
                        }
                        else if (reader.Name == "Calibration")
                        {
                            Calibration.AssignCalibrationConstants(xmlDoc);
                        }
                        else if (reader.Name == "Commissioning")
                        {
                            Commissioning.AssignCommissioningConstants(xmlDoc);
                        }
                        else if (reader.Name == "Monitoring")
                        {
                            Monitoring.AssignMonitoringConstants(xmlDoc);
                        }
                    }
                }
                // Releases the file handle that the reader opened on the path.
                reader.Close();
            }
        }

        #region "Private Methods"

        /// <summary>
        /// Looks up a tag anywhere in the document and parses it with the invariant culture, so
        /// "0.5" parses the same under any locale. It returns 0 when the tag is missing or appears
        /// more than once, and lets a non-numeric value throw FormatException.
        /// </summary>
        private static double GetNodeValue(string nodeName, XmlDocument xmlDoc)
        {
            // This 0 is the result whenever the tag is not found exactly once.
            double nodeValue = 0;
            // The catch rethrows the same exception with its stack intact, so the try block does
            // not change the result or the exceptions callers see.
            try
            {
                // The tag is matched by its qualified name at any depth, so the value does not
                // have to sit inside its own section element.
                XmlNodeList elements = xmlDoc.GetElementsByTagName(nodeName);
                // Example: a file with two SMaxU elements gives Count 2, and the value stays 0
                // instead of either number.
                if (elements.Count == 1)
                {
                    // InnerText joins the text of all child nodes. Trim then removes surrounding
                    // whitespace, so " 1.6 " parses as 1.6. An empty tag throws FormatException.
                    // The invariant culture accepts ',' as a group separator, so "1,6" parses as
                    // 16, not 1.6.
                    nodeValue = double.Parse(elements[0].InnerText.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return nodeValue;
        }
        #endregion

        #region "Installation"
        /// <summary>
        /// Installation limits. The S-prefixed values are paired with stator and the R-prefixed
        /// values with rotor, for voltage and current. Each value is set either from the file or
        /// from the built-in defaults.
        /// </summary>
        public class Installation
        {
            private static double sMaxU;
            private static double sMinU;
            private static double sMaxI;
            private static double sMinI;

            private static double rMaxU;
            private static double rMinU;
            private static double rMaxI;
            private static double rMinI;

            private static double sBarMaxU;

            private static double sBarMaxI;

            private static double rBarMaxU;

            private static double rBarMaxI;

            private static double srmsMaxU;
            private static double rrmsMaxU;

            private static double rrmsMaxI;
            private static double srmsMaxI;

            private static double instRdUpdatePeriod;


            /// <summary>
            /// All 17 tags are looked up independently. A missing or repeated tag zeroes only its
            /// own value, while the other values are still set from the file.
            /// </summary>
            internal static void AssignInstallationConstants(XmlDocument xmlDoc)
            {
                // Tag names are case-sensitive, so an element named "smaxu" leaves SMaxU at 0.
                sMaxU = GetNodeValue("SMaxU", xmlDoc);
                sMinU = GetNodeValue("SMinU", xmlDoc);
                sMaxI = GetNodeValue("SMaxI", xmlDoc);
                sMinI = GetNodeValue("SMinI", xmlDoc);
                rMaxU = GetNodeValue("RMaxU", xmlDoc);
                rMinU = GetNodeValue("RMinU", xmlDoc);
                rMaxI = GetNodeValue("RMaxI", xmlDoc);
                rMinI = GetNodeValue("RMinI", xmlDoc);
                sBarMaxU = GetNodeValue("SBarMaxU", xmlDoc);
                sBarMaxI = GetNodeValue("SBarMaxI", xmlDoc);
                rBarMaxU = GetNodeValue("RBarMaxU", xmlDoc);
                rBarMaxI = GetNodeValue("RBarMaxI", xmlDoc);
                srmsMaxU = GetNodeValue("SrmsMaxU", xmlDoc);
                rrmsMaxU = GetNodeValue("RrmsMaxU", xmlDoc);
                rrmsMaxI = GetNodeValue("RrmsMaxI", xmlDoc);
                srmsMaxI = GetNodeValue("SrmsMaxI", xmlDoc);
                instRdUpdatePeriod = GetNodeValue("InstRdUpdatePeriod", xmlDoc);
            }

            /// <summary>
            /// Built-in defaults that do not read any file. Nothing shown here calls them.
            /// </summary>
            internal static void AssignInstallationConstants()
            {
                // RMinI's 1.6 is the only value in this group that is not a whole number. Most of
                // the bar and rms limits share 420.
                sMaxU = 114;
                sMinU = 1;
                sMaxI = 160;
                sMinI = 17;
                rMaxU = 80;
                rMinU = 3;
                rMaxI = 109;
                rMinI = 1.6;
                sBarMaxU = 420;
                sBarMaxI = 420;
                rBarMaxU = 420;
                rBarMaxI = 420;
                srmsMaxU = 420;
                rrmsMaxU = 420;
                rrmsMaxI = 420;
                srmsMaxI = 420;
                instRdUpdatePeriod = 1;
            }

            /// <summary>
            /// These properties return the stored value unchanged. Only Monitoring.MaxLogLengtht
            /// scales its value before returning it.
            /// </summary>
            public static double SMaxU
            {
                get { return sMaxU; }
            }

            public static double SMinU
            {
                get { return sMinU; }
            }

            public static double SMaxI
            {
                get { return sMaxI; }
            }

            public static double SMinI
            {
                get { return sMinI; }
            }

            public static double RMaxU
            {
                get { return rMaxU; }
            }

            public static double RMinU
            {
                get { return rMinU; }
            }

            public static double RMaxI
            {
                get { return rMaxI; }
            }

            public static double RMinI
            {
                get { return rMinI; }
            }

            public static double SBarMaxU
            {
                get { return sBarMaxU; }
            }

            public static double SBarMaxI
            {
                get { return sBarMaxI; }
            }

            public static double RBarMaxU
            {
                get { return rBarMaxU; }
            }

            public static double RBarMaxI
            {
                get { return rBarMaxI; }
            }

            public static double SrmsMaxU
            {
                get { return srmsMaxU; }
            }

            public static double RrmsMaxU
            {
                get { return rrmsMaxU; }
            }

            public static double RrmsMaxI
            {
                get { return rrmsMaxI; }
            }

            public static double SrmsMaxI
            {
                get { return srmsMaxI; }
            }

            public static double InstRdUpdatePeriod
            {
                get { return instRdUpdatePeriod; }
            }

        }

        #endregion "Installation"

        #region "Calibration"

        /// <summary>
        /// Calibration criteria and check limits, read from the same document.
        /// </summary>
        public class Calibration
        {
            /// <summary>
            /// Each field name joins a group prefix to the tag it is read from. For example,
            /// check_Check2a_MaxDiffFactCkTwoA is read from the tag MaxDiffFactCkTwoA.
            /// </summary>
            private static double criteria_WindowOne;
            private static double criteria_WindowTwo;
            private static double criteria_InitialCalcWindow;
            private static double criteria_ScaleInitVal;
            private static double criteria_ImpDevMax;
            private static double criteria_ScaleFullLim;
            private static double criteria_ScaleStabLim;

            private static double check_WindowCk;
            private static double check_Check1_TimesMaxSdCkOne;
            private static double check_Check2a_MaxDiffFactCkTwoA;
            private static double check_Check2b_ImpMinDiffCkTwoB;
            private static double check_Check3_TimesUminLimCkThree;
            private static double check_Check3_TimesIminLimCkThree;

            private static double otherCalibration_CalibRdUpdatePeriod;

            /// <summary>
            /// The tags are searched document-wide, so a tag with one of these names elsewhere in
            /// the file also counts toward the single-match rule.
            /// </summary>
            internal static void AssignCalibrationConstants(XmlDocument xmlDoc)
            {
                // These tag names carry no criteria or check prefix, so the file must use the bare
                // names shown here.
                criteria_WindowOne = GetNodeValue("WindowOne", xmlDoc);
                criteria_WindowTwo = GetNodeValue("WindowTwo", xmlDoc);
                criteria_InitialCalcWindow = GetNodeValue("InitialCalcWindow", xmlDoc);
                criteria_ScaleInitVal = GetNodeValue("ScaleInitVal", xmlDoc);
                criteria_ImpDevMax = GetNodeValue("ImpDevMax", xmlDoc);
                criteria_ScaleFullLim = GetNodeValue("ScaleFullLim", xmlDoc);
                criteria_ScaleStabLim = GetNodeValue("ScaleStabLim", xmlDoc);

                check_WindowCk = GetNodeValue("WindowCk", xmlDoc);
                check_Check1_TimesMaxSdCkOne = GetNodeValue("TimesMaxSdCkOne", xmlDoc);
                check_Check2a_MaxDiffFactCkTwoA = GetNodeValue("MaxDiffFactCkTwoA", xmlDoc);
                check_Check2b_ImpMinDiffCkTwoB = GetNodeValue("ImpMinDiffCkTwoB", xmlDoc);
                check_Check3_TimesUminLimCkThree = GetNodeValue("TimesUminLimCkThree", xmlDoc);
                check_Check3_TimesIminLimCkThree = GetNodeValue("TimesIminLimCkThree", xmlDoc);

                otherCalibration_CalibRdUpdatePeriod = GetNodeValue("CalibRdUpdatePeriod", xmlDoc);
            }

            internal static void AssignCalibrationConstants()
            {
                // These fixed values replace anything loaded from the file whenever this overload
                // is called.
                criteria_WindowOne = 15;
                criteria_WindowTwo = 50;
                criteria_InitialCalcWindow = 10;
                criteria_ScaleInitVal = 100;
                criteria_ImpDevMax = 2;
                criteria_ScaleFullLim = 50;
                criteria_ScaleStabLim = 10;

                check_WindowCk = 50;
                check_Check1_TimesMaxSdCkOne = 5;
                check_Check2a_MaxDiffFactCkTwoA = 0.01;
                check_Check2b_ImpMinDiffCkTwoB = 0.05;
                check_Check3_TimesUminLimCkThree = 2;
                check_Check3_TimesIminLimCkThree = 2;

                otherCalibration_CalibRdUpdatePeriod = 1;
            }


            /// <summary>
            /// The Calibration properties keep the field names, prefixes included, so callers read,
            /// for example, Criteria_WindowOne for the WindowOne tag.
            /// </summary>
            public static double Criteria_WindowOne
            {
                get { return criteria_WindowOne; }
            }

            public static double Criteria_WindowTwo
            {
                get { return criteria_WindowTwo; }
            }

            public static double Criteria_InitialCalcWindow
            {
                get { return criteria_InitialCalcWindow; }
            }

            public static double Criteria_ScaleInitVal
            {
                get { return criteria_ScaleInitVal; }
            }

            public static double Criteria_ImpDevMax
            {
                get { return criteria_ImpDevMax; }
            }

            public static double Criteria_ScaleFullLim
            {
                get { return criteria_ScaleFullLim; }
            }

            public static double Criteria_ScaleStabLim
            {
                get { return criteria_ScaleStabLim; }
            }

            public static double Check_WindowCk
            {
                get { return check_WindowCk; }
            }

            public static double Check_Check1_TimesMaxSdCkOne
            {
                get { return check_Check1_TimesMaxSdCkOne; }
            }

            public static double Check_Check2a_MaxDiffFactCkTwoA
            {
                get { return check_Check2a_MaxDiffFactCkTwoA; }
            }

            public static double Check_Check2b_ImpMinDiffCkTwoB
            {
                get { return check_Check2b_ImpMinDiffCkTwoB; }
            }

            public static double Check_Check3_TimesUminLimCkThree
            {
                get { return check_Check3_TimesUminLimCkThree; }
            }

            public static double Check_Check3_TimesIminLimCkThree
            {
                get { return check_Check3_TimesIminLimCkThree; }
            }

            public static double OtherCalibration_CalibRdUpdatePeriod
            {
                get { return otherCalibration_CalibRdUpdatePeriod; }
            }
        }
        #endregion "Calibration"

        #region "Commissioning"

        /// <summary>
        /// Holds a single period value, read from the CommRdUpdatePeriod tag or set to 1 by the
        /// fixed overload.
        /// </summary>
        public class Commissioning
        {
            private static double commRdUpdatePeriod;

            internal static void AssignCommissioningConstants(XmlDocument xmlDoc)
            {
                // A missing or repeated CommRdUpdatePeriod tag leaves this value at 0.
                commRdUpdatePeriod = GetNodeValue("CommRdUpdatePeriod", xmlDoc);
            }

            internal static void AssignCommissioningConstants()
            {
                commRdUpdatePeriod = 1;
            }

            public static double CommRdUpdatePeriod
            {
                get { return commRdUpdatePeriod; }
            }
        }
        #endregion "Commissioning"

        #region "Monitoring"

        /// <summary>
        /// Monitoring log limits.
        /// </summary>
        public class Monitoring
        {
            /// <summary>
            /// Stores the value exactly as it was read. Scaling happens only in the getter, so this
            /// field and the public property differ by a factor of 60.
            /// </summary>
            private static double maxLogLengtht;

            internal static void AssignMonitoringConstants(XmlDocument xmlDoc)
            {
                // The tag spelling, including the trailing "t", has to match the file exactly, or
                // the value stays 0.
                maxLogLengtht = GetNodeValue("MaxLogLengtht", xmlDoc);
            }

            internal static void AssignMonitoringConstants()
            {
                // Setting 120 here makes the public MaxLogLengtht return 7200.
                maxLogLengtht = 120;
            }

            /// <summary>
            /// The stored value is multiplied by 60. For example, the default of 120 gives 7200,
            /// and a missing tag gives 0.
            /// </summary>
            public static double MaxLogLengtht
            {
                get { return maxLogLengtht * 60; }
            }

            /// <summary>
            /// These bounds are fixed in code and are not read from the file.
            /// </summary>
            public static double MinLogIntervalPeriod
            {
                // The same 0.5 is returned whether or not any assign method has run.
                get { return 0.5; }
            }

            public static double MaxLogIntervalPeriod
            {
                // The same 60 is returned whether or not any assign method has run.
                get { return 60; }
            }
        }

        #endregion "Monitoring"
    }
}
