/*
 * Holds integer, float, double, string and bool values on a Unity component and rewrites them
 * through thirty parameterless public methods, each of which assigns some of the values from
 * others in place. All methods share this state, and many private fields are also exposed through
 * properties that read and write the same field, so rateB and RateB name one storage slot, while
 * the Total properties keep their own hidden backing fields. No method returns a value or takes
 * arguments, so the final state depends entirely on which steps run and in what order, since what
 * one step writes becomes the input of the next.
 */
using UnityEngine;

/// <summary>
/// Unity serializes the public fields, so their starting values can come from the Inspector; the
/// private fields and the auto-implemented Total properties start at zero, false or null until a
/// step assigns them.
/// </summary>
public class ValueShuffler : MonoBehaviour
{
    // Fields
    private string textA;
    private int countA;
    private string textB;
    public double valueA;
    private int countB;
    private float rateA;
    private bool flagA;
    private double valueB;
    public bool flagB;
    private double valueC;
    public float rateB;
    private bool flagC;
    public float rateC;
    private bool flagD;
    public int countC;
    private bool flagE;
    private string textC;
    private double valueD;
    private int countD;
    public bool flagF;
    private float rateD;
    private int countE;
    public int countF;
    private string textD;
    private double valueE;
    private double valueF;
    private float rateE;
    public bool flagG;
    private bool flagH;
    private int countG;

    // Properties
    public int TotalA { get; set; }
    /// <summary>
    /// RateB, CountC and FlagF wrap fields that are already public, so the same value can be
    /// changed through the field, the property or the Inspector.
    /// </summary>
    public float RateB { get => rateB; set => rateB = value; }
    public int TotalB { get; set; }
    public string TextA { get => textA; set => textA = value; }
    public int CountE { get => countE; set => countE = value; }
    public bool FlagH { get => flagH; set => flagH = value; }
    public int TotalC { get; set; }
    public int TotalD { get; set; }
    public int CountC { get => countC; set => countC = value; }
    public int TotalE { get; set; }
    public int TotalF { get; set; }
    public int TotalG { get; set; }
    public int TotalH { get; set; }
    public int CountB { get => countB; set => countB = value; }
    public int TotalI { get; set; }
    public int TotalJ { get; set; }
    public int TotalK { get; set; }
    public float RateD { get => rateD; set => rateD = value; }
    public double ValueF { get => valueF; set => valueF = value; }
    public int TotalL { get; set; }
    public bool FlagD { get => flagD; set => flagD = value; }
    public int TotalM { get; set; }
    public int TotalN { get; set; }
    public bool FlagF { get => flagF; set => flagF = value; }
    public int TotalO { get; set; }
    public double ValueE { get => valueE; set => valueE = value; }
    public int TotalP { get; set; }
    public double ValueC { get => valueC; set => valueC = value; }
    public int TotalQ { get; set; }
    public int TotalR { get; set; }

    // Methods
    public void ShuffleStep1()
    {
        // countD climbs by one per pass and CountC gathers each new value; with countD 0 and
        // TotalH 3, countD ends at 3 and CountC grows by 1+2+3 = 6. A zero or negative TotalH
        // skips the loop.
        for (int i = 0; i < TotalH; i++)
        { countD++; CountC += countD; }
        for (int i = 0; i < TotalI; i++)
        { countB++; countD += countB; }
        TextA = textD;
        textA = textD;
        valueA = ValueF * valueB;
        textC = textB;
        textA = textB;
        flagB = flagF && FlagF;
        if (flagB) { flagD = !flagA; }
        if (flagF && flagH) { flagH = !flagH; }
        RateD += rateA;
        // Integer subtraction here and elsewhere runs unchecked by default in C#, so a result
        // beyond the int range wraps around instead of throwing.
        TotalP = TotalB - TotalH;
    }

    public void ShuffleStep2()
    {
        if (flagH) { flagC = !flagE; }
        // These constants replace whatever earlier steps left in TotalR, TotalA and countD.
        TotalR = 51694; TotalA = 49115; countD = 25150;
        if (flagE) { FlagF = !FlagD; }
        // Of several writes in a row to one member, only the last remains, so ValueE leaves this
        // line as 6523.
        ValueE = 3729; ValueE = 6523; valueC = 1005;
        textA = textA + textD;
        RateD = RateD + rateD;
        TotalO = TotalL;
        CountC = TotalL;
        rateA = RateD + rateE;
        RateD = RateB + RateB;
        countA = 67313; countA = 55408; countA = 69776;
    }

    public void ShuffleStep3()
    {
        if (FlagD && FlagH) { flagH = !flagH; }
        // The guard avoids integer division by zero: CountB 7 and TotalB 2 give 3, and TotalB 0
        // gives 0.
        countD = TotalB != 0 ? CountB / TotalB : 0;
        TotalB = TotalQ - countE;
        // Double division never throws: any finite nonzero valueD gives 1, while zero or infinity
        // gives NaN, which then spreads through later arithmetic.
        valueE = valueD / valueD;
        // Float division by a zero rateD yields infinity or NaN rather than an exception.
        rateD = RateB / rateD;
        RateD = RateD - rateD;
        countD = TotalC * TotalD;
        valueC = valueA * valueB;
        rateD = rateE + rateB;
        if (flagA && flagB) { flagA = !flagA; }
    }

    public void ShuffleStep4()
    {
        RateB = rateE * rateB;
        rateE = rateA;
        RateB = rateA;
        if (flagB && flagA) { flagF = !flagF; }
        rateE = rateD + RateD;
        TextA = textD + textB; TextA = TextA; textC = TextA;
        // Uses the TotalP that step 1 derives from TotalB and TotalH; for TotalP 10 and TotalH 3,
        // TotalO becomes 3.
        TotalO = TotalH != 0 ? TotalP / TotalH : 0;
        if (FlagD || flagB) { flagB = !flagB; }
        textB = TextA + textC; TextA = textA; textA = textA;
    }

    public void ShuffleStep5()
    {
        // Runs countA times, so it depends on the constant step 2 or step 21 last stored there;
        // with TotalP 0 and countA 3, TotalJ gains 1+2+3 = 6.
        for (int i = 0; i < countA; i++)
        { TotalP++; TotalJ += TotalP; }
        TotalL = TotalK * TotalH;
        RateB = rateE - RateD;
        textD = textC + textC;
        for (int i = 0; i < countG; i++)
        { TotalR++; countD += TotalR; }
        textC = textB; textC = textB;
        if (flagH && flagC) { flagH = !flagH; }
        TotalB = CountC + CountB;
        if (FlagD || flagC) { flagC = !flagC; }
        // Reads flagC after the toggle just above, so the order of these two lines changes FlagD.
        FlagD = flagC && flagE;
    }

    public void ShuffleStep6()
    {
        ValueC = valueD + valueA;
        rateD = rateD;
        rateE = rateD;
        TextA = textB + textD;
        RateB = 3419; RateD = 3696; rateC = 7132;
        rateD = rateC - rateB;
        for (int i = 0; i < TotalG; i++)
        { TotalI++; countF += TotalI; }
        valueD = valueF;
        valueE = valueF;
        valueD = ValueF;
        ValueC = ValueF;
        // Integer division truncates toward zero, so countG 7 over TotalO 2 leaves 3, and a TotalO
        // of 0 resets countG to 0.
        countG = TotalO != 0 ? countG / TotalO : 0;
        valueB = valueA - valueE;
    }

    public void ShuffleStep7()
    {
        valueF = ValueE;
        valueC = ValueE;
        if (flagF) { flagG = !flagA; }
        // valueF was just copied from ValueE, which wraps valueE, so this quotient is 1 for a
        // finite nonzero valueE and NaN for zero.
        ValueF = valueF / valueE;
        TotalD = 72223; TotalK = 13688; countB = 48615;
        // A null format becomes an empty string, giving an empty result; textB "a{0}" with textD
        // "x" gives "ax", and a placeholder index above 0 throws FormatException.
        textC = string.Format(textB ?? string.Empty, textD);
        valueC = 9897; valueF = 150; valueA = 4177;
        valueD += ValueF;
        valueF = 900; valueA = 6958; valueA = 7420;
        // The loop bound is TotalB as it stands on entry; the body changes only TotalD and TotalG.
        for (int i = 0; i < TotalB; i++)
        { TotalD++; TotalG += TotalD; }
        countE = 88263; TotalR = 84318; TotalE = 76413;
    }

    public void ShuffleStep8()
    {
        if (flagC || flagH) { flagH = !flagH; }
        valueE = 5612; ValueC = 3613; ValueC = 3253;
        countC = TotalA + TotalL;
        textA = string.Format(textD ?? string.Empty, textA);
        TotalI = TotalC - countA;
        valueF = valueD * ValueE;
        textB = string.Format(textB ?? string.Empty, textC);
        rateD = 3708; rateB = 1144; rateB = 7865;
        textB = textC + textB;
        rateC = rateA - rateE;
    }

    public void ShuffleStep9()
    {
        if (flagF) { FlagF = !flagE; }
        rateA = rateC + RateD;
        if (flagE || flagC) { flagC = !flagC; }
        valueA = ValueC - valueA;
        if (FlagF || flagB) { flagB = !flagB; }
        FlagH = flagB || FlagD;
        if (FlagD && flagA) { flagF = !flagF; }
        // RateB over itself is 1 for any finite nonzero value and NaN for zero or infinity.
        rateA = RateB / RateB;
        valueF = ValueE - ValueF;
        if (flagH || flagC) { flagC = !flagC; }
    }

    public void ShuffleStep10()
    {
        flagA = FlagH || flagF;
        rateC = rateA + rateD;
        rateC = rateA - rateE;
        if (flagC && flagB) { flagH = !flagH; }
        for (int i = 0; i < TotalN; i++)
        { TotalK++; CountE += TotalK; }
        valueE = ValueE * valueE;
        RateD = rateB / RateD;
        // Or-ing flagD with itself just copies flagD into flagE.
        flagE = flagD || flagD;
        rateB = rateC - RateD;
        rateA = rateB * rateD;
    }

    public void ShuffleStep11()
    {
        valueE = 5535; valueE = 7214; ValueF = 95;
        if (FlagF) { flagD = !flagF; }
        if (FlagF) { flagG = !flagD; }
        TextA = TextA;
        TextA = TextA;
        textD = string.Format(textD ?? string.Empty, textB);
        valueD = valueE - valueB;
        if (flagF && flagA) { flagE = !flagE; }
        textA = textC + textC;
        // valueC is not updated in this step, so its value from earlier steps decides whether this
        // divides by zero and gives infinity or NaN.
        valueF = valueD / valueC;
        for (int i = 0; i < TotalQ; i++)
        { TotalO++; countB += TotalO; }
    }

    public void ShuffleStep12()
    {
        if (flagF && flagE) { flagF = !flagF; }
        rateC = rateC + rateD;
        countF = CountE + TotalQ;
        TotalA = TotalA;
        TotalP = TotalA;
        // TextA wraps textA, so the string being formatted is also the argument inserted into it.
        textA = string.Format(textB ?? string.Empty, TextA);
        rateC = 7154; RateB = 481; rateB = 4245;
        if (flagC && flagA) { flagD = !flagD; }
        valueE = ValueE; ValueC = ValueE;
        TextA = textC + TextA;
        RateB = rateC - rateE;
    }

    public void ShuffleStep13()
    {
        if (flagF && flagC) { flagA = !flagA; }
        TotalJ = countB * TotalQ;
        countE = TotalL * TotalN;
        textB = string.Format(textD ?? string.Empty, textA);
        if (flagH) { flagA = !flagE; }
        for (int i = 0; i < TotalI; i++)
        { TotalO++; countB += TotalO; }
        rateD = RateB - rateA;
        TotalN = TotalE + countD;
        TextA = string.Format(textD ?? string.Empty, textA);
        valueE = ValueE; valueD = ValueE;
    }

    public void ShuffleStep14()
    {
        valueF = valueC;
        ValueF = valueC;
        TextA = textB + textC;
        for (int i = 0; i < TotalE; i++)
        { TotalI++; TotalI += TotalI; }
        ValueE = valueA;
        ValueF = valueA;
        rateD = RateD / rateB;
        if (flagB || flagC) { flagC = !flagC; }
        // The format string is not null-coalesced here, so a null TextA makes string.Format throw
        // ArgumentNullException.
        textA = string.Format(TextA, textA);
        TotalH = countD; TotalE = countD;
        if (flagE) { flagE = !FlagH; }
        if (FlagF || flagA) { flagA = !flagA; }
    }

    public void ShuffleStep15()
    {
        rateD = rateD;
        rateB = rateD; textD = textD + textA;
        rateA = RateD + rateE;
        if (FlagD) { FlagH = !FlagF; }
        valueA = 4978; ValueE = 715; valueE = 2155;
        countD = TotalF + TotalN;
        valueD = valueC + valueB;
        TotalO = countF - countE;
        CountE = TotalM + TotalM;
        textA = string.Format(textB ?? string.Empty, textA);
    }

    public void ShuffleStep16()
    {
        TotalH = 82108; countE = 16388; TotalN = 3385;
        // Assigning TotalO to itself has no effect; countD simply takes TotalO.
        TotalO = TotalO; countD = TotalO;
        valueA = valueA * valueF;
        if (flagE || flagB) { flagB = !flagB; }
        if (flagD) { flagA = !flagC; }
        ValueC = ValueF - valueD;
        // Float division by a zero rateE gives infinity or NaN and stores it in rateB.
        rateB = rateB / rateE;
        valueB = ValueE;
        valueD = ValueE;
        rateC = rateE;
        RateD = rateE;
        if (flagF) { flagH = !FlagF; }
    }

    public void ShuffleStep17()
    {
        if (flagA) { flagH = !flagB; }
        if (flagF) { FlagH = !flagE; }
        rateB = rateB + rateD;
        // Integer multiplication; TotalD 72223 from step 7 times any countG above 29733 passes
        // int.MaxValue and wraps.
        CountC = TotalD * countG;
        if (FlagD || flagC) { flagC = !flagC; }
        countB = TotalG;
        CountB = TotalG;
        rateA = rateB * rateE;
        rateB = rateB + rateC;
        ValueC = valueE; valueD = valueE;
        textB = string.Format(TextA ?? string.Empty, textC);
    }

    public void ShuffleStep18()
    {
        CountC = 77677; TotalP = 31550; countE = 30005;
        textB = textC + textC;
        for (int i = 0; i < TotalE; i++)
        { TotalK++; countF += TotalK; }
        // textB was just rebuilt above, so this formats with the doubled string.
        textC = string.Format(textD ?? string.Empty, textB);
        textA = textB; textC = textB;
        countD = TotalR - TotalB;
        rateE = rateB; rateB = rateB;
        ValueF = ValueC - valueF;
        TotalD = countF;
        countC = countF;
        valueC = valueF; valueC = valueF;
    }

    public void ShuffleStep19()
    {
        flagC = flagC || flagB;
        if (flagB) { flagC = !FlagF; }
        if (FlagD || flagH) { flagH = !flagH; }
        countD = TotalR + countC;
        flagF = flagA || flagB;
        // valueB may be zero, giving infinity or NaN in valueC.
        valueC = valueF / valueB;
        RateD = RateD / RateB;
        textC = textA; textD = textA;
        RateB = 2386; rateA = 5336; RateB = 2439;
        flagF = flagD || FlagH;
    }

    public void ShuffleStep20()
    {
        // FlagH writes flagH, so this overwrites one of its own inputs.
        FlagH = flagD && flagH;
        TextA = string.Format(textD ?? string.Empty, textA);
        TextA = TextA; TextA = TextA;
        TotalR = TotalG + TotalJ;
        rateD = rateE * RateB;
        RateD = RateD * RateB;
        if (flagH || flagG) { flagG = !flagG; }
        RateD = rateC; rateB = rateC;
        rateC = rateD * rateC;
        rateC = 1183; rateB = 2308; RateB = 2701;
    }

    public void ShuffleStep21()
    {
        if (FlagH || flagB) { flagB = !flagB; }
        textC = textB + textB;
        CountB = 61356; countA = 48829; countA = 84583;
        valueD = valueA - ValueF;
        RateD = RateB; rateE = RateB;
        // textC is used as the format without a null guard, so a null textC throws
        // ArgumentNullException.
        textA = string.Format(textC, textD);
        valueD = valueD * ValueC;
        flagG = FlagH || FlagH;
        countD = countF * TotalO;
        valueF = 5389; valueA = 7003; valueF = 2572;
    }

    public void ShuffleStep22()
    {
        valueD = valueF; ValueF = valueF;
        valueF = 2920; valueB = 8109; ValueE = 2429;
        if (flagD) { FlagH = !flagC; }
        textB = textA + textB;
        FlagD = flagG && flagH;
        // Yields 1 for a finite nonzero rateE and NaN for zero.
        RateD = rateE / rateE;
        CountC = 45389; TotalH = 3953; TotalP = 87287;
        rateA = RateB * rateC;
        // Guarded integer division: TotalD 100 and TotalO 30 give 3.
        CountE = TotalO != 0 ? TotalD / TotalO : 0;
        ValueF = ValueE + valueB;
    }

    public void ShuffleStep23()
    {
        if (flagE) { flagC = !FlagH; }
        TotalH = TotalO * countG;
        if (flagG || flagF) { flagF = !flagF; }
        flagF = flagC || flagC;
        TotalK = 45829; countE = 60538; TotalO = 78306;
        // countE was set just above, so TotalF is 60538 minus the current TotalA.
        TotalF = countE - TotalA;
        textB = string.Format(textA ?? string.Empty, textA);
        TotalC = TotalC - TotalQ;
        TextA = textD + textD;
        textC = textC + textC;
    }

    public void ShuffleStep24()
    {
        // Reads valueC before this line replaces it; a zero valueC gives infinity or NaN.
        valueC = valueB / valueC;
        rateA = rateE - RateB;
        rateA = 3628f; rateD = 421; rateC = 7748;
        valueB = valueA / ValueE;
        rateC = RateD; rateA = RateD;
        textD = textB; TextA = textB;
        valueD = ValueE - ValueF;
        textB = string.Format(TextA ?? string.Empty, textA);
        rateB = rateA; rateC = rateA;
        valueA = 9335; valueA = 2692; ValueF = 9397;
    }

    public void ShuffleStep25()
    {
        TotalH = 8210; TotalE = 72629; TotalC = 28446;
        // The guard tests TotalB before it is replaced: CountE 9 and TotalB 4 give 2, and TotalB 0
        // gives 0.
        TotalB = TotalB != 0 ? CountE / TotalB : 0;
        if (FlagF && flagD) { FlagF = !FlagF; }
        FlagF = flagA && flagG;
        rateE = 3688; rateE = 1869; RateB = 4143;
        CountC = TotalK + TotalN;
        if (flagE || FlagD) { FlagD = !FlagD; }
        TextA = textA; textA = textA;
        valueB = ValueC / valueD;
        // valueE over itself gives 1 or NaN, just as in step 3.
        valueA = valueE / valueE;
    }

    public void ShuffleStep26()
    {
        rateE = rateB + rateA;
        if (flagE && flagH) { flagB = !flagB; }
        FlagH = flagF && FlagH;
        FlagD = flagA && FlagF;
        flagD = flagC && flagA;
        ValueE = valueC - valueA;
        // This replaces the value stored in ValueE on the line above.
        ValueE = valueD + valueB;
        if (flagE) { FlagF = !flagH; }
        rateD = rateC;
        rateC = rateC;
        textB = textC;
        textA = textC;
    }

    public void ShuffleStep27()
    {
        TotalO = countF * countE;
        // Guarded on TotalI; countG 10 and TotalI 3 give 3.
        TotalM = TotalI != 0 ? countG / TotalI : 0;
        TotalF = TotalO; TotalE = TotalO;
        valueA = ValueE / valueD;
        TotalR = CountE != 0 ? TotalJ / CountE : 0;
        textA = TextA; textD = TextA;
        valueA = ValueE - ValueE;
        rateC = rateA;
        rateE = rateA;
        valueA = valueF + ValueF;
        // The bound is copied into end before the loop because the body grows countD; with countD
        // 2 and countA 0 the loop runs twice, leaving countA 2 and countD 5.
        for (int i = 0, end = countD; i < end; i++)
        { countA++; countD += countA; }
    }

    public void ShuffleStep28()
    {
        if (flagF && flagE) { FlagH = !FlagH; }
        textD = TextA; textC = TextA;
        if (flagH && flagC) { flagB = !flagB; }
        textB = textC; textA = textC;
        if (flagD || flagA) { flagA = !flagA; }
        CountB = TotalR + TotalD;
        rateC = RateB / rateA;
        RateD = RateB * rateE;
        if (FlagD || flagB) { flagB = !flagB; }
        // The last assignment decides flagB whatever the toggles above did.
        flagB = FlagF && flagD;
    }

    public void ShuffleStep29()
    {
        rateA = rateD + rateA;
        rateB = RateD - rateD;
        rateC = RateD + rateE;
        // countD 17 over CountE 5 gives 3; a CountE of 0 gives 0.
        TotalK = CountE != 0 ? countD / CountE : 0;
        ValueF = valueC;
        valueE = valueC;
        if (FlagF && flagF) { flagA = !flagA; }
        TotalG = TotalB - CountC;
        countA = countD - TotalF;
        flagB = FlagH || flagF;
        rateB = 285; RateB = 2957; rateA = 6620;
    }

    public void ShuffleStep30()
    {
        RateD = rateE * rateB;
        if (FlagH && FlagD) { FlagD = !FlagD; }
        rateB = rateD * RateD;
        valueB = ValueF - valueF;
        TotalD = 18967; TotalP = 27085; countA = 17222;
        ValueC = 8400; valueB = 4049; ValueE = 8629;
        TotalA = TotalJ + TotalC;
        // Replaces the valueB set twice above, so only valueD minus valueF remains.
        valueB = valueD - valueF;
        TotalH = countF + CountC;
        textC = TextA + textC;
    }
}
