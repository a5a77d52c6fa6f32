using UnityEngine;

public class StateSwapper : MonoBehaviour {

    public int countE;
    public float ZrvDbvC9zCSiN73jS6RHg6S2f6;
    public double ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
    private bool flagA;
    public bool flagF;
    private double valueA;
    public bool flagG;
    private double valueB;
    public string IhqUQCjE6TxY2QWW8ankDDFYR;
    private int countA;
    private string textA;
    private double valueC;
    public bool flagH;
    private double valueD;
    private bool flagB;
    public float UQw0rkZBjEw32GFcQP6tlsjZBVtg;
    private string textB;
    private bool flagC;
    private string textC;
    private float ratioA;
    private bool flagD;
    private string textD;
    private int countB;
    private float ratioB;
    public double sdbhhRYfknzIdJujVXPQfAD;
    private int countC;
    private float ratioC;
    private bool flagE;
    private string textE;
    private int countD;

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
    public float tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu {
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
    public double dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 {
        get {
            return this.sdbhhRYfknzIdJujVXPQfAD;
        }
        set {
            this.sdbhhRYfknzIdJujVXPQfAD = value;
        }
    }
    public string DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb {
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
        this.ratioC = this.ZrvDbvC9zCSiN73jS6RHg6S2f6 / this.ratioB;
        this.ratioA = this.ratioA - this.ratioB;
        this.valueB = 2652;
        this.valueB = 6155;
        this.sdbhhRYfknzIdJujVXPQfAD = 8707;
        this.TextE = textC;
        this.TextE = textC;
        this.flagD = this.flagB && this.flagG;
        this.textE = this.textC;
        this.textB = this.textC;
        this.TextE = this.textA;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = this.textA;
        this.TotalR = this.TotalO - this.TotalU;
        this.textE = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.textA = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        if (flagF && 
        flagH)
        {
            flagE = !flagE;
        }
    }

    public void Step02() {
        this.TotalL = this.TotalT != 0 ? this.TotalN / this.TotalT : 0;
        this.TextE = this.textD;
        this.TextE = this.textD;
        this.textB = this.textC + this.textB;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 8550;
        this.ratioC = 5503;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 2212;
        this.flagD = flagB || flagF;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = this.valueD;
        this.valueA = this.valueD;
        this.TotalF = this.TotalP;
        this.CountD = this.TotalP;
        this.flagE = 
        FlagH && flagC;
        this.textB = IhqUQCjE6TxY2QWW8ankDDFYR;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = IhqUQCjE6TxY2QWW8ankDDFYR;
        this.textD = textE;
        this.textC = textE;
    }

    public void Step03() {
        this.TextE = 
        DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb + textD;
        this.TotalQ = 8912;
        this.TotalT = 45142;
        this.TotalQ = 83103;
        this.flagF = 
        flagB && flagB;
        this.flagC = 
        FlagH && flagA;
        this.countB = countD + TotalL;
        this.textA = TextE;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = TextE;
        this.sdbhhRYfknzIdJujVXPQfAD = this.valueC * this.valueB;
        this.countE = TotalK
			+ TotalI;
        this.TotalV = TotalM * this.TotalQ;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 2795;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 785;
        this.valueA = 1884;
    }

    public void Step04() {
        this.TextE = 
        DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb + textA;
        this.valueC = this.sdbhhRYfknzIdJujVXPQfAD / this.valueD;
        this.valueD = this.valueA / 
        this.sdbhhRYfknzIdJujVXPQfAD;
        this.countB = countA - TotalF;
        this.ratioA = ratioB / ratioC;
        this.ratioC = ratioB - ratioB;
        this.valueD = this.valueD;
        this.valueB = this.valueD;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = ratioC * UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.TextE = 
        string.Format(IhqUQCjE6TxY2QWW8ankDDFYR ?? string.Empty, textC);
        if (flagH && 
        flagH)
        {
            flagF = !flagF;
        }
    }

    public void Step05() {
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = this.sdbhhRYfknzIdJujVXPQfAD;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = this.sdbhhRYfknzIdJujVXPQfAD;
        if (FlagH)
        {
            this.flagC = !this.flagE;
        }
        this.textE = string.Format(this.textB ?? string.Empty, this.textA);
        this.valueA = 3607;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 1329;
        this.valueA = 4608;
        this.valueB = this.valueD - valueA;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = ZrvDbvC9zCSiN73jS6RHg6S2f6 / ratioA;
        this.valueD = this.valueA / this.valueD;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = textA;
        textA = textA;
        this.flagC = 
        this.flagA && this.FlagH;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 239;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 2886;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 8583;
    }

    public void Step06() {
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = textD;
        this.textA = textD;
        if (flagE && flagD)
        {
            flagA = !this.flagA;
        }
        this.ratioC = ratioA - ratioB;
        this.TotalC = this.TotalB + TotalS;
        if (FlagC)
        {
            this.flagB = !this.flagB;
        }
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = valueB - dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6;
        this.ratioA = ratioB + UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.TotalN = this.TotalM;
        countD = this.TotalM;
        ratioC = this.ratioC;
        ratioB = this.ratioC;
        ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = valueA + sdbhhRYfknzIdJujVXPQfAD;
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
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        textB + textE;
        this.TotalC = 21753;
        this.TotalC = 59937;
        this.TotalV = 97037;
        this.TotalQ = TotalT + TotalM;
        if (flagC && flagA)
        {
            this.flagC = !this.flagC;
        }
        this.sdbhhRYfknzIdJujVXPQfAD = 3927;
        this.valueB = 3824;
        this.valueA = 800;
        this.textC = 
        string.Format(DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb, this.textE);
        this.TotalQ = TotalM * this.TotalL;
    }

    public void Step08() {
        this.TextE = 
        string.Format(TextE ?? string.Empty, TextE);
        this.flagE = this.flagD && FlagH;
        this.ratioB = ratioC + this.UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 541;
        this.valueC = 7678;
        this.valueD = 8873;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        string.Format(textC ?? string.Empty, DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb);
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 
        valueC + valueB;
        this.sdbhhRYfknzIdJujVXPQfAD = 1193;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 4537;
        this.valueB = 3161;
        this.countC = TotalV - TotalU;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = IhqUQCjE6TxY2QWW8ankDDFYR + textE;
        this.sdbhhRYfknzIdJujVXPQfAD = this.valueB * 
        this.sdbhhRYfknzIdJujVXPQfAD;
    }

    public void Step09() {
        this.countA = 37748;
        this.TotalR = 28095;
        this.TotalT = 99930;
        this.ratioA = 7350;
        this.ratioC = 9894;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 3793;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 5394;
        this.valueA = 7852;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 8373;
        this.TotalV = 36130;
        this.TotalR = 89829;
        this.CountD = 85877;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.ratioB = UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.ratioA = 7060;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 5817;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 7499;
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
        this.ratioC = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.valueD = valueB;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = valueB;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = UQw0rkZBjEw32GFcQP6tlsjZBVtg + tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.valueC = this.sdbhhRYfknzIdJujVXPQfAD * valueB;
        this.valueC = 3861;
        this.valueB = 8040;
        this.sdbhhRYfknzIdJujVXPQfAD = 277;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT * this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.FlagC = 
        flagD && flagC;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 
        ZrvDbvC9zCSiN73jS6RHg6S2f6 * ratioC;
        for (int i = 0; 
        i < TotalK; i++)
        {
            this.TotalT++;
            this.TotalQ += TotalT;
        }
    }

    public void Step11() {
        this.textE = IhqUQCjE6TxY2QWW8ankDDFYR;
        this.textE = IhqUQCjE6TxY2QWW8ankDDFYR;
        this.countA = 
        TotalL * CountD;
        this.textD = 
        string.Format(textE ?? string.Empty, DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb);
        this.valueC = this.valueB / valueD;
        this.TotalK = this.CountC != 0 ? TotalC / 
        this.CountC : 0;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT / this.sdbhhRYfknzIdJujVXPQfAD;
        this.flagD = this.flagD || 
        flagD;
        this.textE = textC + IhqUQCjE6TxY2QWW8ankDDFYR;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = ratioA;
        this.ratioA = ratioA;
        if (flagD || flagC)
        {
            this.flagC = !flagC;
        }
    }

    public void Step12() {
        this.valueB = 7348;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 9043;
        this.sdbhhRYfknzIdJujVXPQfAD = 6094;
        this.TotalR = 40250;
        this.TotalS = 68046;
        this.TotalG = 80521;
        this.valueB = valueA + valueC;
        this.flagE = 
        FlagC || flagG;
        this.ratioA = ratioC / UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        if (flagB && flagA)
        {
            this.flagH = !flagH;
        }
        if (flagD)
        {
            this.flagC = !this.flagD;
        }
        this.valueD = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT * dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6;
        this.ratioA = ratioA / UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.textB = this.textC;
        this.textC = this.textC;
    }

    public void Step13() {
        this.sdbhhRYfknzIdJujVXPQfAD = valueA - 
        valueC;
        this.sdbhhRYfknzIdJujVXPQfAD = valueC - valueA;
        this.ratioC = this.ratioC * ratioC;
        this.flagF = 
        flagA || flagE;
        this.valueB = this.sdbhhRYfknzIdJujVXPQfAD + valueD;
        this.FlagH = 
        FlagC && flagB;
        this.ratioB = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.TotalR = this.TotalF;
        this.TotalF = this.TotalF;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 
        ratioC * UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.ratioC = 
        ratioC / ZrvDbvC9zCSiN73jS6RHg6S2f6;
    }

    public void Step14() {
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 
        ratioC + 
        this.ratioA;
        this.sdbhhRYfknzIdJujVXPQfAD = valueB - 
        valueC;
        this.textE = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb + textA;
        this.TotalL = this.TotalE;
        this.TotalJ = this.TotalE;
        this.ratioB = 
        UQw0rkZBjEw32GFcQP6tlsjZBVtg / ratioA;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 
        ratioA * ratioB;
        if (flagH && 
        FlagC)
        {
            this.FlagH = !FlagH;
        }
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 - this.valueA;
        this.valueA = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.valueC = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.sdbhhRYfknzIdJujVXPQfAD = this.sdbhhRYfknzIdJujVXPQfAD + sdbhhRYfknzIdJujVXPQfAD;
    }

    public void Step15() {
        this.TotalO = TotalV;
        this.TotalA = TotalV;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 6469;
        this.valueD = 5582;
        this.valueB = 3689;
        this.sdbhhRYfknzIdJujVXPQfAD = 9475;
        this.valueC = 898;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 4468;
        this.TextE = textB + textB;
        if (flagA || flagA)
        {
            this.flagA = !this.flagA;
        }
        this.valueC = valueC / ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.TotalJ = TotalP + TotalG;
        this.flagE = 
        flagH || FlagC;
        this.textD = TextE + IhqUQCjE6TxY2QWW8ankDDFYR;
        this.ratioB = 
        ratioB + ZrvDbvC9zCSiN73jS6RHg6S2f6;
    }

    public void Step16() {
        for (int i = 0; 
        i < CountD; i++)
        {
            this.TotalS++;
            this.TotalN += TotalS;
        }
        this.countC = countC * 
        this.TotalV;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = ratioC - ratioA;
        this.textE = textD + textA;
        this.ratioC = 
        tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu * ZrvDbvC9zCSiN73jS6RHg6S2f6;
        if (flagH)
        {
            this.flagE = 
            !this.flagE;
        }
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 
        ratioB * UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        if (flagB && flagC)
        {
            this.flagH = !this.flagH;
        }
        if (flagH || flagC)
        {
            this.flagC = !this.flagC;
        }
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 
        ratioB * ZrvDbvC9zCSiN73jS6RHg6S2f6;
    }

    public void Step17() {
        if (flagD || 
        flagB)
        {
            this.flagB = !flagB;
        }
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
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 8553;
        this.sdbhhRYfknzIdJujVXPQfAD = 8107;
        this.valueA = 1080;
        this.valueC = 853;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        textB + textD;
        this.ratioC = ratioA - ZrvDbvC9zCSiN73jS6RHg6S2f6;
        this.countA = CountD - TotalN;
        for (int j = 0; j < TotalR; j++)
        {
            this.TotalN++;
            this.CountC += TotalN;
        }
    }

    public void Step18() {
        this.ratioC = 7796;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 1383;
        this.ratioB = 4428;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 
        ZrvDbvC9zCSiN73jS6RHg6S2f6 - ratioC;
        this.textB = 
        string.Format(textE ?? string.Empty, textC);
        this.TotalM = TotalO + TotalK;
        this.TotalI = countE - TotalL;
        this.FlagC = 
        flagB || flagF;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        string.Format(TextE ?? string.Empty, textE);
        this.ratioA = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.sdbhhRYfknzIdJujVXPQfAD = this.valueB;
        this.valueC = this.valueB;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 9582;
        this.valueB = 6053;
        this.valueC = 8068;
    }

    public void Step19() {
        this.textD = TextE;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = TextE;
        this.countC = TotalU - countE;
        this.textB = 
        TextE + textA;
        this.TotalA = countA - TotalN;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = valueD - valueB;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = ratioB - UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.valueA = 7655;
        this.valueC = 5714;
        this.valueC = 8487;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = ZrvDbvC9zCSiN73jS6RHg6S2f6 * ratioA;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 
        tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu + tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.TextE = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
    }

    public void Step20() {
        this.ratioB = 5338;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 5709;
        this.ratioC = 1377;
        this.textD = 
        string.Format(DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb ?? string.Empty, 
        this.textB);
        if (flagB || 
        flagE)
        {
            this.flagE = 
            !this.flagE;
        }
        this.flagB = flagE || flagA;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = IhqUQCjE6TxY2QWW8ankDDFYR;
        this.textE = IhqUQCjE6TxY2QWW8ankDDFYR;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        textB;
        this.textB = textB;
        this.TotalT = this.countC;
        this.TotalB = countC;
        this.TotalT = this.TotalH * TotalG;
        this.valueD = 1302;
        this.valueA = 8029;
        this.sdbhhRYfknzIdJujVXPQfAD = 4972;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        textE + DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
    }

    public void Step21() {
        this.textA = 
        IhqUQCjE6TxY2QWW8ankDDFYR + textB;
        this.flagF = 
        FlagH || flagH;
        this.flagA = 
        flagA || 
        flagH;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        string.Format(DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb ?? string.Empty, textD);
        this.TotalK = 
        countE + countC;
        for (int i = 0, end = 
        TotalI; i < end; i++)
        {
            this.TotalI++;
            this.TotalP += 
            TotalI;
        }
        this.valueA = this.valueD;
        this.sdbhhRYfknzIdJujVXPQfAD = valueD;
        this.TotalR = 
        TotalU + this.countB;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        textE;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = textE;
        this.TotalL = TotalB != 0 ? TotalS / TotalB : 0;
    }

    public void Step22() {
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        textB + IhqUQCjE6TxY2QWW8ankDDFYR;
        this.ratioC = ZrvDbvC9zCSiN73jS6RHg6S2f6 + 
        tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.TotalV = this.TotalV + TotalT;
        this.textA = 
        this.textB + textB;
        this.countA = countA * TotalR;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 
        sdbhhRYfknzIdJujVXPQfAD + valueA;
        for (int i = 0; i < TotalG; i++)
        {
            this.TotalN++;
            this.countC += TotalN;
        }
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 
        valueD - valueB;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = ratioA * 
        ZrvDbvC9zCSiN73jS6RHg6S2f6;
        this.TotalK = 
        this.countC - countD;
    }

    public void Step23() {
        this.valueA = sdbhhRYfknzIdJujVXPQfAD / valueA;
        this.countB = this.CountD + 
        countA;
        this.valueC = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT - 
        sdbhhRYfknzIdJujVXPQfAD;
        for (int i = 0, end = 
        TotalV; i < end; i++)
        {
            this.TotalM++;
            this.TotalV += TotalM;
        }
        this.ratioC = ratioB;
        this.ratioB = ratioB;
        if (flagC)
        {
            this.flagD = 
            !this.flagH;
        }
        this.valueA = 
        this.valueA - this.valueB;
        this.TotalT = this.TotalB + TotalF;
        this.textD = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = ratioB - tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
    }

    public void Step24() {
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 8803;
        this.valueC = 8248;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 551;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb + IhqUQCjE6TxY2QWW8ankDDFYR;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = ratioA * tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        if (flagF && flagD)
        {
            this.FlagH = !FlagH;
        }
        this.ratioC = 7598;
        this.ratioB = 66.0f;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 6441;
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
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 1305;
        this.ratioB = 1937;
    }

    public void Step25() {
        for (int i = 
        0; i < this.countC; 
        i++)
        {
            this.TotalI++;
            this.TotalA += TotalI;
        }
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        this.textD;
        this.textE = this.textD;
        this.TotalO = CountD;
        this.TotalB = 
        this.CountD;
        if (flagE)
        {
            this.flagE = !this.flagF;
        }
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 8844;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 6441;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 3787;
        this.textD = 
        string.Format(textB ?? string.Empty, textA);
        this.countE = 3357;
        this.TotalC = 68400;
        this.countA = 76224;
        this.countD = this.TotalJ + 
        TotalB;
        this.flagA = 
        this.flagB || this.flagC;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 5987;
        this.ratioC = 8284;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 4398;
    }

    public void Step26() {
        this.TextE = 
        this.IhqUQCjE6TxY2QWW8ankDDFYR + textB;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = textB + 
        this.textE;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 
        this.ratioA / ZrvDbvC9zCSiN73jS6RHg6S2f6;
        this.TotalB = TotalR;
        this.TotalG = TotalR;
        this.textA = 
        DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.textE = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.valueD = valueB;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = valueB;
        this.flagH = 
        flagD || flagD;
        this.valueD = valueA / ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.ratioB = this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu + 
        this.ratioC;
        this.flagE = 
        flagB && FlagH;
    }

    public void Step27() {
        this.TotalJ = TotalG;
        this.countE = TotalG;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 - sdbhhRYfknzIdJujVXPQfAD;
        this.ratioA = ratioB / UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        if (FlagH)
        {
            this.flagC = !this.flagE;
        }
        this.valueB = sdbhhRYfknzIdJujVXPQfAD * dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6;
        this.valueD = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT * valueB;
        if (flagC)
        {
            this.flagD = !this.flagE;
        }
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 5506;
        this.ratioC = 9198;
        this.ratioC = 1181;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.ratioC = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        if (flagA || 
        FlagC)
        {
            this.FlagC = !this.FlagC;
        }
    }

    public void Step28() {
        this.valueC = this.valueC + valueA;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        string.Format(textB ?? string.Empty, 
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb);
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.ratioC = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.ratioB = ratioA + ZrvDbvC9zCSiN73jS6RHg6S2f6;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu * ratioC;
        this.ratioC = ratioC - ratioC;
        if (flagD)
        {
            this.flagF = 
            !this.flagA;
        }
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT * valueA;
        this.valueB = valueB / ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.textE = this.textE + TextE;
    }

    public void Step29() {
        this.textD = 
        string.Format(textC ?? string.Empty, IhqUQCjE6TxY2QWW8ankDDFYR);
        this.ratioA = 
        ZrvDbvC9zCSiN73jS6RHg6S2f6 - this.ZrvDbvC9zCSiN73jS6RHg6S2f6;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 + tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.TextE = 
        string.Format(textD, IhqUQCjE6TxY2QWW8ankDDFYR);
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        textE + textD;
        this.textE = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.textE = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.textD = 
        string.Format(textE ?? string.Empty, textE);
        this.valueB = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT + 
        this.sdbhhRYfknzIdJujVXPQfAD;
        this.flagB = 
        this.flagB && this.flagC;
        this.textB = textB;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = textB;
    }

    public void Step30() {
        this.textE = textE + textB;
        this.ratioA = 2157;
        this.ratioC = 9986;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 9173;
        this.textE = 
        string.Format(IhqUQCjE6TxY2QWW8ankDDFYR ?? string.Empty, 
        this.IhqUQCjE6TxY2QWW8ankDDFYR);
        this.textE = TextE + textC;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 
        ratioA / UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.ratioC = 
        UQw0rkZBjEw32GFcQP6tlsjZBVtg + tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.sdbhhRYfknzIdJujVXPQfAD = 
        valueC * valueB;
        this.TotalA = TotalV;
        this.TotalD = TotalV;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 
        this.valueA / dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 3129;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 370;
        this.valueA = 6105;
    }
}
