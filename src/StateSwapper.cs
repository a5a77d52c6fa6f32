/*
 * A Unity component that keeps a large set of numeric, text and flag values and changes them
 * through thirty public methods, Step01 to Step30. Each step reads values that earlier steps or
 * other objects left behind and overwrites others, so the result of any step depends on which
 * steps ran before it and in what order. The wrapper properties (RatioC, TextE, CountC, ValueF,
 * TextC, CountD, FlagC, FlagH) read and write the same fields the steps also touch directly, so a
 * write through either path changes one shared value. Integer division by a counter is guarded,
 * and loops are bounded by counters that may start at zero.
 */
using UnityEngine;

public class StateSwapper : MonoBehaviour {

    /// <summary>
    /// Public fields of these types are serialized by Unity and can be set in the Inspector, so
    /// their starting values may come from the scene rather than from code; the private fields
    /// start at their defaults.
    /// </summary>
    public int countE;
    public float ratioD;
    public double valueE;
    private bool flagA;
    public bool flagF;
    private double valueA;
    public bool flagG;
    private double valueB;
    public string textF;
    private int countA;
    /// <summary>
    /// Private strings start as null; concatenation treats null as empty, and most string.Format
    /// calls below turn a null format into string.Empty first.
    /// </summary>
    private string textA;
    private double valueC;
    public bool flagH;
    private double valueD;
    private bool flagB;
    public float ratioE;
    private string textB;
    private bool flagC;
    private string textC;
    private float ratioA;
    private bool flagD;
    private string textD;
    private int countB;
    private float ratioB;
    public double valueF;
    private int countC;
    private float ratioC;
    private bool flagE;
    private string textE;
    private int countD;

    /// <summary>
    /// Auto-property counters start at 0 and are not serialized by Unity; a loop bounded by one of
    /// them runs zero times until some step sets it.
    /// </summary>
    public int TotalA { get; set; }
    public int TotalB { get; set; }
    public int TotalC { get; set; }
    public int TotalD { get; set; }
    public int TotalE { get; set; }
    public int TotalF { get; set; }
    public int TotalG { get; set; }
    public int TotalH { get; set; }
    public int TotalI { get; set; }
    public int TotalJ { get; set; }
    public int TotalK { get; set; }
    public int TotalL { get; set; }
    public int TotalM { get; set; }
    /// <summary>
    /// Passes values straight through to ratioC with no check, so writes to RatioC and to ratioC
    /// are the same write.
    /// </summary>
    public float RatioC {
        get {
            return ratioC;
        }
        set {
            ratioC = value;
        }
    }
    public int TotalN { get; set; }
    public int TotalO { get; set; }
    public string TextE {
        get {
            return textE;
        }
        set {
            textE = value;
        }
    }
    public int TotalP { get; set; }
    public int CountC {
        get {
            return countC;
        }
        set {
            countC = value;
        }
    }
    /// <summary>
    /// Wraps the public field valueF, so ValueF and valueF always read the same number.
    /// </summary>
    public double ValueF {
        get {
            return this.valueF;
        }
        set {
            this.valueF = value;
        }
    }
    public string TextC {
        get {
            return textC;
        }
        set {
            textC = value;
        }
    }
    public int CountD {
        get {
            return countD;
        }
        set {
            countD = value;
        }
    }
    public bool FlagC {
        get {
            return this.flagC;
        }
        set {
            this.flagC = value;
        }
    }
    public int TotalQ { get; set; }
    public int TotalR { get; set; }
    public int TotalS { get; set; }
    public int TotalT { get; set; }
    public bool FlagH {
        get {
            return this.flagH;
        }
        set {
            this.flagH = value;
        }
    }
    public int TotalU { get; set; }
    public int TotalV { get; set; }

    public void Step01() {
        // Float division: with ratioB at 0 the result is infinity or NaN rather than an exception.
        this.ratioC = this.ratioD / this.ratioB;
        this.ratioA = this.ratioA - this.ratioB;
        this.valueB = 2652;
        this.valueB = 6155;
        this.valueF = 8707;
        this.TextE = textC;
        this.TextE = textC;
        this.flagD = this.flagB && this.flagG;
        this.textE = this.textC;
        this.textB = this.textC;
        this.TextE = this.textA;
        this.TextC = this.textA;
        this.TotalR = this.TotalO - this.TotalU;
        this.textE = TextC;
        this.textA = TextC;
        // Flips flagE only when flagF and flagH are both set; otherwise flagE keeps its prior
        // value.
        if (flagF && 
        flagH)
        {
            flagE = !flagE;
        }
    }

    public void Step02() {
        // Guarded integer division that truncates toward zero, for example TotalN 7 and TotalT 2
        // give 3, and TotalT 0 gives 0 instead of throwing.
        this.TotalL = this.TotalT != 0 ? this.TotalN / this.TotalT : 0;
        this.TextE = this.textD;
        this.TextE = this.textD;
        this.textB = this.textC + this.textB;
        this.RatioC = 8550;
        this.ratioC = 5503;
        this.ratioE = 2212;
        this.flagD = flagB || flagF;
        this.ValueF = this.valueD;
        this.valueA = this.valueD;
        this.TotalF = this.TotalP;
        this.CountD = this.TotalP;
        // FlagH reads flagH, so this is flagH && flagC.
        this.flagE = 
        FlagH && flagC;
        this.textB = textF;
        this.TextC = textF;
        this.textD = textE;
        this.textC = textE;
    }

    public void Step03() {
        this.TextE = 
        TextC + textD;
        this.TotalQ = 8912;
        this.TotalT = 45142;
        this.TotalQ = 83103;
        this.flagF = 
        flagB && flagB;
        this.flagC = 
        FlagH && flagA;
        this.countB = countD + TotalL;
        this.textA = TextE;
        this.TextC = TextE;
        this.valueF = this.valueC * this.valueB;
        // countE is a public field, so this sum is visible to other objects and the Inspector.
        this.countE = TotalK
			+ TotalI;
        this.TotalV = TotalM * this.TotalQ;
        this.ValueF = 2795;
        this.ValueF = 785;
        this.valueA = 1884;
    }

    public void Step04() {
        this.TextE = 
        TextC + textA;
        this.valueC = this.valueF / this.valueD;
        this.valueD = this.valueA / 
        this.valueF;
        this.countB = countA - TotalF;
        this.ratioA = ratioB / ratioC;
        this.ratioC = ratioB - ratioB;
        this.valueD = this.valueD;
        this.valueB = this.valueD;
        this.ratioD = ratioC * ratioE;
        // textF acts as the format and textC fills {0}; a null textF yields an empty string, a
        // null textC is inserted as empty, and a format with {1} or a stray brace throws
        // FormatException.
        this.TextE = 
        string.Format(textF ?? string.Empty, textC);
        // Flips flagF when flagH is set; the condition is the same as testing flagH alone.
        if (flagH && 
        flagH)
        {
            flagF = !flagF;
        }
    }

    public void Step05() {
        this.valueE = this.valueF;
        this.valueE = this.valueF;
        // Runs only when flagH is set and gives flagC the inverse of flagE.
        if (FlagH)
        {
            this.flagC = !this.flagE;
        }
        // textB is the format and textA the argument, with the same null handling as other guarded
        // Format calls.
        this.textE = string.Format(this.textB ?? string.Empty, this.textA);
        this.valueA = 3607;
        this.ValueF = 1329;
        this.valueA = 4608;
        this.valueB = this.valueD - valueA;
        this.ratioE = ratioD / ratioA;
        this.valueD = this.valueA / this.valueD;
        this.textF = textA;
        textA = textA;
        this.flagC = 
        this.flagA && this.FlagH;
        this.ratioD = 239;
        this.RatioC = 2886;
        this.ratioD = 8583;
    }

    public void Step06() {
        this.TextC = textD;
        this.textA = textD;
        if (flagE && flagD)
        {
            flagA = !this.flagA;
        }
        this.ratioC = ratioA - ratioB;
        // TotalC is the sum of two counters; int addition wraps on overflow unless the build
        // checks arithmetic.
        this.TotalC = this.TotalB + TotalS;
        // Reads flagC through FlagC and flips flagB when it is set; the toggle uses the flagC left
        // by earlier steps, not one set here.
        if (FlagC)
        {
            this.flagB = !this.flagB;
        }
        // ValueF on both sides is valueF, so the result is valueB minus the current valueF.
        this.ValueF = valueB - ValueF;
        this.ratioA = ratioB + ratioE;
        this.TotalN = this.TotalM;
        countD = this.TotalM;
        ratioC = this.ratioC;
        ratioB = this.ratioC;
        valueE = valueA + valueF;
    }

    public void Step07() {
        this.TotalH = 93802;
        this.TotalB = 24476;
        this.TotalD = 90537;
        this.FlagC = 
        flagE && flagF;
        this.TotalK = 70713;
        this.TotalC = 59342;
        this.countC = 88514;
        this.TextC = 
        textB + textE;
        this.TotalC = 21753;
        this.TotalC = 59937;
        this.TotalV = 97037;
        this.TotalQ = TotalT + TotalM;
        // Flips flagC only when it and flagA are both set, so flagC can only go from true to false
        // here.
        if (flagC && flagA)
        {
            this.flagC = !this.flagC;
        }
        this.valueF = 3927;
        this.valueB = 3824;
        this.valueA = 800;
        this.textC = 
        string.Format(TextC, this.textE);
        this.TotalQ = TotalM * this.TotalL;
    }

    public void Step08() {
        this.TextE = 
        string.Format(TextE ?? string.Empty, TextE);
        // FlagH is flagH, so flagE is set only when flagD and flagH are both true.
        this.flagE = this.flagD && FlagH;
        this.ratioB = ratioC + this.ratioE;
        this.ValueF = 541;
        this.valueC = 7678;
        this.valueD = 8873;
        this.textF = 
        string.Format(textC ?? string.Empty, TextC);
        this.valueE = 
        valueC + valueB;
        this.valueF = 1193;
        this.ValueF = 4537;
        this.valueB = 3161;
        this.countC = TotalV - TotalU;
        this.TextC = textF + textE;
        this.valueF = this.valueB * 
        this.valueF;
    }

    public void Step09() {
        this.countA = 37748;
        this.TotalR = 28095;
        this.TotalT = 99930;
        this.ratioA = 7350;
        this.ratioC = 9894;
        this.RatioC = 3793;
        this.ValueF = 5394;
        this.valueA = 7852;
        this.ValueF = 8373;
        this.TotalV = 36130;
        this.TotalR = 89829;
        this.CountD = 85877;
        this.ratioE = ratioE;
        this.ratioB = ratioE;
        this.ratioA = 7060;
        this.ratioE = 5817;
        this.ratioD = 7499;
        this.TextE = 
        string.Format(textB ?? string.Empty, TextE);
        this.ratioC = ratioC * ratioA;
        if (flagG && flagE)
        {
            this.flagD = !this.flagD;
        }
        this.flagE = 
        flagC && flagB;
    }

    public void Step10() {
        this.flagA = this.flagD || flagG;
        this.ratioC = RatioC;
        this.ratioE = RatioC;
        this.valueD = valueB;
        this.ValueF = valueB;
        this.ratioD = ratioE + RatioC;
        this.valueC = this.valueF * valueB;
        this.valueC = 3861;
        this.valueB = 8040;
        this.valueF = 277;
        // Squares valueE, for example 3 gives 9.
        this.valueE = 
        this.valueE * this.valueE;
        this.FlagC = 
        flagD && flagC;
        this.ratioD = 
        ratioD * ratioC;
        // Runs TotalK times, or not at all when TotalK is zero or negative; each pass raises
        // TotalT by one and adds the new TotalT to TotalQ, so with TotalT 5 and TotalK 3 TotalT
        // ends at 8 and TotalQ grows by 6+7+8 = 21.
        for (int i = 0; 
        i < TotalK; i++)
        {
            this.TotalT++;
            this.TotalQ += TotalT;
        }
    }

    public void Step11() {
        this.textE = textF;
        this.textE = textF;
        // CountD reads countD, so countA is TotalL times countD.
        this.countA = 
        TotalL * CountD;
        this.textD = 
        string.Format(textE ?? string.Empty, TextC);
        this.valueC = this.valueB / valueD;
        // Guarded integer division: TotalC 10 and CountC 3 give 3, and CountC 0 gives 0.
        this.TotalK = this.CountC != 0 ? TotalC / 
        this.CountC : 0;
        this.valueE = 
        this.valueE / this.valueF;
        this.flagD = this.flagD || 
        flagD;
        this.textE = textC + textF;
        this.RatioC = ratioA;
        this.ratioA = ratioA;
        // Flips flagC when flagD or flagC is set.
        if (flagD || flagC)
        {
            this.flagC = !flagC;
        }
    }

    public void Step12() {
        this.valueB = 7348;
        this.ValueF = 9043;
        this.valueF = 6094;
        this.TotalR = 40250;
        this.TotalS = 68046;
        this.TotalG = 80521;
        this.valueB = valueA + valueC;
        this.flagE = 
        FlagC || flagG;
        this.ratioA = ratioC / ratioE;
        if (flagB && flagA)
        {
            this.flagH = !flagH;
        }
        // Inside this branch flagD is true, so flagC always becomes false here.
        if (flagD)
        {
            this.flagC = !this.flagD;
        }
        this.valueD = valueE * ValueF;
        this.ratioA = ratioA / ratioE;
        this.textB = this.textC;
        this.textC = this.textC;
    }

    public void Step13() {
        this.valueF = valueA - 
        valueC;
        this.valueF = valueC - valueA;
        // Squares ratioC, for example 3 gives 9.
        this.ratioC = this.ratioC * ratioC;
        this.flagF = 
        flagA || flagE;
        this.valueB = this.valueF + valueD;
        // FlagC reads flagC, so flagH becomes flagC && flagB.
        this.FlagH = 
        FlagC && flagB;
        this.ratioB = RatioC;
        this.ratioD = RatioC;
        this.TotalR = this.TotalF;
        this.TotalF = this.TotalF;
        this.ratioD = 
        ratioC * ratioE;
        // ratioD was just set to ratioC * ratioE, so for nonzero ratioC this gives 1 / ratioE; for
        // example ratioC 4 and ratioE 2 make ratioD 8 and ratioC 0.5.
        this.ratioC = 
        ratioC / ratioD;
    }

    public void Step14() {
        this.RatioC = 
        ratioC + 
        this.ratioA;
        this.valueF = valueB - 
        valueC;
        this.textE = TextC + textA;
        this.TotalL = this.TotalE;
        this.TotalJ = this.TotalE;
        this.ratioB = 
        ratioE / ratioA;
        this.ratioD = 
        ratioA * ratioB;
        // Flips flagH when flagH and flagC are both set, so flagH can only go from true to false
        // here.
        if (flagH && 
        FlagC)
        {
            this.FlagH = !FlagH;
        }
        this.ValueF = ValueF - this.valueA;
        this.valueA = valueE;
        this.valueC = valueE;
        // Doubles valueF, for example 3 gives 6.
        this.valueF = this.valueF + valueF;
    }

    public void Step15() {
        this.TotalO = TotalV;
        this.TotalA = TotalV;
        this.ValueF = 6469;
        this.valueD = 5582;
        this.valueB = 3689;
        this.valueF = 9475;
        this.valueC = 898;
        this.valueE = 4468;
        this.TextE = textB + textB;
        if (flagA || flagA)
        {
            this.flagA = !this.flagA;
        }
        // Both operands were set just above, so valueC becomes 898 / 4468, about 0.201.
        this.valueC = valueC / valueE;
        // TotalP and TotalG are set by other steps; TotalJ feeds countD in Step25.
        this.TotalJ = TotalP + TotalG;
        this.flagE = 
        flagH || FlagC;
        this.textD = TextE + textF;
        this.ratioB = 
        ratioB + ratioD;
    }

    public void Step16() {
        // Runs CountD times; each pass raises TotalS by one and adds the new TotalS to TotalN.
        for (int i = 0; 
        i < CountD; i++)
        {
            this.TotalS++;
            this.TotalN += TotalS;
        }
        this.countC = countC * 
        this.TotalV;
        this.ratioD = ratioC - ratioA;
        this.textE = textD + textA;
        this.ratioC = 
        RatioC * ratioD;
        if (flagH)
        {
            this.flagE = 
            !this.flagE;
        }
        this.ratioD = 
        ratioB * ratioE;
        if (flagB && flagC)
        {
            this.flagH = !this.flagH;
        }
        if (flagH || flagC)
        {
            this.flagC = !this.flagC;
        }
        this.ratioE = 
        ratioB * ratioD;
    }

    public void Step17() {
        if (flagD || 
        flagB)
        {
            this.flagB = !flagB;
        }
        // Runs TotalF times; each pass raises TotalT and adds it to countD through CountD.
        for (int i = 0; i < TotalF; i++)
        {
            this.TotalT++;
            this.CountD += TotalT;
        }
        this.FlagH = 
        flagC || FlagC;
        this.TotalA = 49482;
        this.TotalR = 15476;
        this.TotalB = 41965;
        this.valueC = 6840;
        this.valueC = 9737;
        this.valueE = 8553;
        this.valueF = 8107;
        this.valueA = 1080;
        this.valueC = 853;
        this.TextC = 
        textB + textD;
        this.ratioC = ratioA - ratioD;
        // Uses CountD after the first loop but TotalN before the second loop raises it.
        this.countA = CountD - TotalN;
        // TotalR was just set to 15476, so this loop always runs 15476 times, raising TotalN each
        // pass and adding it to countC.
        for (int j = 0; j < TotalR; j++)
        {
            this.TotalN++;
            this.CountC += TotalN;
        }
    }

    public void Step18() {
        this.ratioC = 7796;
        this.ratioD = 1383;
        this.ratioB = 4428;
        // Both operands were just set, so ratioE is 1383 - 7796 = -6413.
        this.ratioE = 
        ratioD - ratioC;
        this.textB = 
        string.Format(textE ?? string.Empty, textC);
        this.TotalM = TotalO + TotalK;
        // countE is the public field, possibly set in the Inspector or by Step03, Step25 or
        // Step27.
        this.TotalI = countE - TotalL;
        this.FlagC = 
        flagB || flagF;
        this.textF = 
        string.Format(TextE ?? string.Empty, textE);
        this.ratioA = RatioC;
        this.ratioE = RatioC;
        this.valueF = this.valueB;
        this.valueC = this.valueB;
        this.ValueF = 9582;
        this.valueB = 6053;
        this.valueC = 8068;
    }

    public void Step19() {
        this.textD = TextE;
        this.textF = TextE;
        this.countC = TotalU - countE;
        this.textB = 
        TextE + textA;
        this.TotalA = countA - TotalN;
        this.valueE = valueD - valueB;
        this.RatioC = ratioB - ratioE;
        this.valueA = 7655;
        this.valueC = 5714;
        this.valueC = 8487;
        this.ratioE = ratioD * ratioA;
        this.ratioE = 
        RatioC + RatioC;
        this.TextE = TextC;
        this.textF = 
        TextC;
    }

    public void Step20() {
        this.ratioB = 5338;
        this.ratioD = 5709;
        this.ratioC = 1377;
        this.textD = 
        string.Format(TextC ?? string.Empty, 
        this.textB);
        if (flagB || 
        flagE)
        {
            this.flagE = 
            !this.flagE;
        }
        this.flagB = flagE || flagA;
        this.textF = textF;
        this.textE = textF;
        this.textF = 
        textB;
        this.textB = textB;
        this.TotalT = this.countC;
        this.TotalB = countC;
        // Integer product; if TotalH still holds 93802 from Step07 and TotalG 80521 from Step12,
        // the product passes int.MaxValue and wraps unless the build checks arithmetic.
        this.TotalT = this.TotalH * TotalG;
        this.valueD = 1302;
        this.valueA = 8029;
        this.valueF = 4972;
        this.textF = 
        textE + TextC;
    }

    public void Step21() {
        this.textA = 
        textF + textB;
        this.flagF = 
        FlagH || flagH;
        this.flagA = 
        flagA || 
        flagH;
        this.TextC = 
        string.Format(TextC ?? string.Empty, textD);
        this.TotalK = 
        countE + countC;
        // end captures TotalI once, because the body raises TotalI each pass and the bound must
        // not move; TotalI 3 gives three passes, TotalI ending at 6 and TotalP growing by 4+5+6 =
        // 15, while a negative TotalI gives none.
        for (int i = 0, end = 
        TotalI; i < end; i++)
        {
            this.TotalI++;
            this.TotalP += 
            TotalI;
        }
        this.valueA = this.valueD;
        this.valueF = valueD;
        this.TotalR = 
        TotalU + this.countB;
        this.TextC = 
        textE;
        this.TextC = textE;
        // Guarded integer division; TotalB 0 gives 0.
        this.TotalL = TotalB != 0 ? TotalS / TotalB : 0;
    }

    public void Step22() {
        this.textF = 
        textB + textF;
        this.ratioC = ratioD + 
        RatioC;
        this.TotalV = this.TotalV + TotalT;
        this.textA = 
        this.textB + textB;
        this.countA = countA * TotalR;
        this.ValueF = 
        valueF + valueA;
        for (int i = 0; i < TotalG; i++)
        {
            this.TotalN++;
            this.countC += TotalN;
        }
        this.valueE = 
        valueD - valueB;
        this.ratioE = ratioA * 
        ratioD;
        this.TotalK = 
        this.countC - countD;
    }

    public void Step23() {
        this.valueA = valueF / valueA;
        this.countB = this.CountD + 
        countA;
        this.valueC = valueE - 
        valueF;
        // end fixes the count at the starting TotalV, since the body keeps raising TotalV.
        for (int i = 0, end = 
        TotalV; i < end; i++)
        {
            this.TotalM++;
            this.TotalV += TotalM;
        }
        this.ratioC = ratioB;
        this.ratioB = ratioB;
        // When flagC is set, flagD takes the inverse of flagH.
        if (flagC)
        {
            this.flagD = 
            !this.flagH;
        }
        this.valueA = 
        this.valueA - this.valueB;
        this.TotalT = this.TotalB + TotalF;
        this.textD = TextC;
        this.TextC = TextC;
        this.RatioC = ratioB - RatioC;
    }

    public void Step24() {
        this.valueE = 8803;
        this.valueC = 8248;
        this.ValueF = 551;
        this.textF = TextC + textF;
        this.RatioC = ratioA * RatioC;
        if (flagF && flagD)
        {
            this.FlagH = !FlagH;
        }
        this.ratioC = 7598;
        this.ratioB = 66.0f;
        this.RatioC = 6441;
        this.FlagH = flagC || flagG;
        if (flagC)
        {
            this.flagE = 
            !flagE;
        }
        if (flagG && FlagC)
        {
            this.flagC = !this.flagC;
        }
        this.flagE = FlagH || flagD;
        this.ratioC = 3989;
        this.ratioE = 1305;
        this.ratioB = 1937;
    }

    public void Step25() {
        // Runs countC times, raising TotalI each pass and adding it to TotalA.
        for (int i = 
        0; i < this.countC; 
        i++)
        {
            this.TotalI++;
            this.TotalA += TotalI;
        }
        this.TextC = 
        this.textD;
        this.textE = this.textD;
        this.TotalO = CountD;
        this.TotalB = 
        this.CountD;
        if (flagE)
        {
            // Runs only when flagE is set and gives flagE the inverse of flagF.
            this.flagE = !this.flagF;
        }
        this.ratioD = 8844;
        this.ratioD = 6441;
        this.ratioE = 3787;
        this.textD = 
        string.Format(textB ?? string.Empty, textA);
        this.countE = 3357;
        this.TotalC = 68400;
        this.countA = 76224;
        this.countD = this.TotalJ + 
        TotalB;
        this.flagA = 
        this.flagB || this.flagC;
        this.ratioD = 5987;
        this.ratioC = 8284;
        this.ratioD = 4398;
    }

    public void Step26() {
        this.TextE = 
        this.textF + textB;
        this.textF = textB + 
        this.textE;
        this.ratioE = 
        this.ratioA / ratioD;
        this.TotalB = TotalR;
        this.TotalG = TotalR;
        this.textA = 
        TextC;
        this.textE = TextC;
        this.valueD = valueB;
        this.ValueF = valueB;
        this.flagH = 
        flagD || flagD;
        this.valueD = valueA / valueE;
        // RatioC and ratioC are one field, so ratioB becomes twice ratioC.
        this.ratioB = this.RatioC + 
        this.ratioC;
        this.flagE = 
        flagB && FlagH;
    }

    public void Step27() {
        this.TotalJ = TotalG;
        this.countE = TotalG;
        this.ValueF = 
        this.ValueF - valueF;
        this.ratioA = ratioB / ratioE;
        if (FlagH)
        {
            this.flagC = !this.flagE;
        }
        this.valueB = valueF * ValueF;
        this.valueD = valueE * valueB;
        if (flagC)
        {
            this.flagD = !this.flagE;
        }
        this.ratioE = 5506;
        this.ratioC = 9198;
        this.ratioC = 1181;
        this.ratioD = RatioC;
        this.ratioC = RatioC;
        // FlagC on both sides is flagC, so this flips flagC when flagA or flagC is set.
        if (flagA || 
        FlagC)
        {
            this.FlagC = !this.FlagC;
        }
    }

    public void Step28() {
        this.valueC = this.valueC + valueA;
        this.TextC = 
        string.Format(textB ?? string.Empty, 
        this.TextC);
        this.ratioD = RatioC;
        this.ratioC = RatioC;
        this.ratioB = ratioA + ratioD;
        // Squares ratioC through the property, for example 3 gives 9.
        this.RatioC = RatioC * ratioC;
        this.ratioC = ratioC - ratioC;
        // When flagD is set, flagF takes the inverse of flagA.
        if (flagD)
        {
            this.flagF = 
            !this.flagA;
        }
        this.ValueF = valueE * valueA;
        this.valueB = valueB / valueE;
        // TextE reads textE, so textE is repeated twice end to end.
        this.textE = this.textE + TextE;
    }

    public void Step29() {
        this.textD = 
        string.Format(textC ?? string.Empty, textF);
        this.ratioA = 
        ratioD - this.ratioD;
        this.RatioC = 
        this.ratioD + RatioC;
        this.TextE = 
        string.Format(textD, textF);
        this.textF = 
        textE + textD;
        this.textE = TextC;
        this.textE = TextC;
        this.textD = 
        string.Format(textE ?? string.Empty, textE);
        this.valueB = valueE + 
        this.valueF;
        // flagB can only stay true when flagC is also true.
        this.flagB = 
        this.flagB && this.flagC;
        this.textB = textB;
        this.textF = textB;
    }

    public void Step30() {
        this.textE = textE + textB;
        this.ratioA = 2157;
        this.ratioC = 9986;
        this.RatioC = 9173;
        // textF is both the format and the value for {0}; a null textF gives an empty string.
        this.textE = 
        string.Format(textF ?? string.Empty, 
        this.textF);
        this.textE = TextE + textC;
        this.ratioE = 
        ratioA / ratioE;
        this.ratioC = 
        ratioE + RatioC;
        this.valueF = 
        valueC * valueB;
        this.TotalA = TotalV;
        this.TotalD = TotalV;
        this.valueE = 
        this.valueA / ValueF;
        this.valueE = 3129;
        this.ValueF = 370;
        this.valueA = 6105;
    }
}
