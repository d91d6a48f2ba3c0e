/*
 * Declares nineteen static string-to-int dictionaries shared through the class itself rather than
 * its instances. None has an initializer, so each stays null until assigned, and any lookup before
 * then throws.
 */
using System.Collections.Generic;

class VRTables
{
    static internal Dictionary<string, int> VRChar;
    static internal Dictionary<string, int> VRLong;
    static internal Dictionary<string, int> VRunknown;
    static internal Dictionary<string, int> VRunkowNoOther;
    static internal Dictionary<string, int> VRunkownMatch;
    static internal Dictionary<string, int> VR2Length;
    /// <summary>
    /// These LenMax and LenFix fields carry the same size suffixes as the ErrorN members Max16,
    /// Fix2, Fix4, Fix8, Fix10, Max18, Max12, Max64, Max1024 and Max10240.
    /// </summary>
    static internal Dictionary<string, int> VRLenMax16;
    static internal Dictionary<string, int> VRLenFix10;
    static internal Dictionary<string, int> VRLenFix8;
    static internal Dictionary<string, int> VRLenFix4;
    static internal Dictionary<string, int> VRLenFix2;
    static internal Dictionary<string, int> VRLenMax18;
    static internal Dictionary<string, int> VRLenMax12;
    static internal Dictionary<string, int> VRLenMax64;
    static internal Dictionary<string, int> VRLenMax1024;
    static internal Dictionary<string, int> VRLenMax10240;


    static internal Dictionary<string, int> VRrCharNOUn;
    static internal Dictionary<string, int> VRrISCurr;
    static internal Dictionary<string, int> VRrCodeStr;
}
