using UnityEngine;

public class StateSwapper : MonoBehaviour {

    public int BOz3VTHU_ESrZipR;
    public float ZrvDbvC9zCSiN73jS6RHg6S2f6;
    public double ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
    private bool flagA;
    public bool W229LeF8NqlO5hUd4TEI3URCaYk0p8l;
    private double valueA;
    public bool RkZu5htAxlItcB4jNejfQio5kVw;
    private double valueB;
    public string IhqUQCjE6TxY2QWW8ankDDFYR;
    private int countA;
    private string textA;
    private double valueC;
    public bool bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR;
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

    public int jjSlfLQeRSFl26AO2IGIVFjDDcRxnrCwc2x { get; set; }
    public int y5bFhyROI35H9vKweMcNrfaRX9bPp { get; set; }
    public int _GWEAS6qnPJBbYWJ { get; set; }
    public int nXyH_nRFTjG8nohGUbb5FKjYvCw6eJc0onF { get; set; }
    public int LYU14HvpFGvb { get; set; }
    public int nexB6suYwbBEZxhEOmuZcGd1fOQ_ { get; set; }
    public int oAN9T3AmsbbhbRUIQlC6ZDHOW49yf8E25dh43Xg { get; set; }
    public int OeEgNaP7fH97RjHvzbe8NqUVt9ujHOaXFPGC8IH { get; set; }
    public int hD0hKJ1P9jWGMGjAvNtG8w2oZZE3TTOcUApG2Tm { get; set; }
    public int CsDYbOfuQRHc3zq1KJemLAVEwJxlQr { get; set; }
    public int Ht_MQZPuFO6AYVO1ZmbicVKxd4ichDRdQS2Q { get; set; }
    public int IwztsXqGs_5S_B52PtV3U8I1 { get; set; }
    public int EkPB4fcrq5Kpq { get; set; }
    public float tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu {
        get {
            return ratioC;
        }
        set {
            ratioC = value;
        }
    }
    public int lQoFiwn1UEV8 { get; set; }
    public int AN2o5dlhvf3 { get; set; }
    public string CLAoOxDKbVSoBuKimX4ljON7mLmWGI {
        get {
            return textE;
        }
        set {
            textE = value;
        }
    }
    public int FJddp5G4LkSi1Wyl { get; set; }
    public int lz2SnINHck {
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
    public int Qcscet3wlkyg2FKZaS3Fo6C7oKm3KAvi7i {
        get {
            return countD;
        }
        set {
            countD = value;
        }
    }
    public bool YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4 {
        get {
            return this.flagC;
        }
        set {
            this.flagC = value;
        }
    }
    public int Cpk1LxidBO_PYTqERJd { get; set; }
    public int m6eZ_27kFZdL9P { get; set; }
    public int HyE2bpk7SE { get; set; }
    public int NtFnvq55pTQAu { get; set; }
    public bool B0jY33LFrjqai3A9ouPII51O {
        get {
            return this.bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR;
        }
        set {
            this.bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR = value;
        }
    }
    public int hR6rEBe26bvmoEgsFCZ3m0i0T35KW5Ccvi2FzBh { get; set; }
    public int om6NlKDDJsj2eQK { get; set; }

    public void frU1a0sdb__hE_() {
        this.ratioC = this.ZrvDbvC9zCSiN73jS6RHg6S2f6 / this.ratioB;
        this.ratioA = this.ratioA - this.ratioB;
        this.valueB = 2652;
        this.valueB = 6155;
        this.sdbhhRYfknzIdJujVXPQfAD = 8707;
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = textC;
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = textC;
        this.flagD = this.flagB && this.RkZu5htAxlItcB4jNejfQio5kVw;
        this.textE = this.textC;
        this.textB = this.textC;
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = this.textA;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = this.textA;
        this.m6eZ_27kFZdL9P = this.AN2o5dlhvf3 - this.hR6rEBe26bvmoEgsFCZ3m0i0T35KW5Ccvi2FzBh;
        this.textE = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.textA = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        if (W229LeF8NqlO5hUd4TEI3URCaYk0p8l && 
        bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR)
        {
            flagE = !flagE;
        }
    }

    public void eWeNFeHjerWh3kFuP4MzP2() {
        this.IwztsXqGs_5S_B52PtV3U8I1 = this.NtFnvq55pTQAu != 0 ? this.lQoFiwn1UEV8 / this.NtFnvq55pTQAu : 0;
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = this.textD;
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = this.textD;
        this.textB = this.textC + this.textB;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 8550;
        this.ratioC = 5503;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 2212;
        this.flagD = flagB || W229LeF8NqlO5hUd4TEI3URCaYk0p8l;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = this.valueD;
        this.valueA = this.valueD;
        this.nexB6suYwbBEZxhEOmuZcGd1fOQ_ = this.FJddp5G4LkSi1Wyl;
        this.Qcscet3wlkyg2FKZaS3Fo6C7oKm3KAvi7i = this.FJddp5G4LkSi1Wyl;
        this.flagE = 
        B0jY33LFrjqai3A9ouPII51O && flagC;
        this.textB = IhqUQCjE6TxY2QWW8ankDDFYR;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = IhqUQCjE6TxY2QWW8ankDDFYR;
        this.textD = textE;
        this.textC = textE;
    }

    public void GcHHvxAXriwgNGqHMeK4231EzRIUgzH() {
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = 
        DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb + textD;
        this.Cpk1LxidBO_PYTqERJd = 8912;
        this.NtFnvq55pTQAu = 45142;
        this.Cpk1LxidBO_PYTqERJd = 83103;
        this.W229LeF8NqlO5hUd4TEI3URCaYk0p8l = 
        flagB && flagB;
        this.flagC = 
        B0jY33LFrjqai3A9ouPII51O && flagA;
        this.countB = countD + IwztsXqGs_5S_B52PtV3U8I1;
        this.textA = CLAoOxDKbVSoBuKimX4ljON7mLmWGI;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = CLAoOxDKbVSoBuKimX4ljON7mLmWGI;
        this.sdbhhRYfknzIdJujVXPQfAD = this.valueC * this.valueB;
        this.BOz3VTHU_ESrZipR = Ht_MQZPuFO6AYVO1ZmbicVKxd4ichDRdQS2Q
			+ hD0hKJ1P9jWGMGjAvNtG8w2oZZE3TTOcUApG2Tm;
        this.om6NlKDDJsj2eQK = EkPB4fcrq5Kpq * this.Cpk1LxidBO_PYTqERJd;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 2795;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 785;
        this.valueA = 1884;
    }

    public void lmQamlkTFfhWe5MdJ6wo1sa_tm13Qdch_tQwUsBY() {
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = 
        DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb + textA;
        this.valueC = this.sdbhhRYfknzIdJujVXPQfAD / this.valueD;
        this.valueD = this.valueA / 
        this.sdbhhRYfknzIdJujVXPQfAD;
        this.countB = countA - nexB6suYwbBEZxhEOmuZcGd1fOQ_;
        this.ratioA = ratioB / ratioC;
        this.ratioC = ratioB - ratioB;
        this.valueD = this.valueD;
        this.valueB = this.valueD;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = ratioC * UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = 
        string.Format(IhqUQCjE6TxY2QWW8ankDDFYR ?? string.Empty, textC);
        if (bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR && 
        bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR)
        {
            W229LeF8NqlO5hUd4TEI3URCaYk0p8l = !W229LeF8NqlO5hUd4TEI3URCaYk0p8l;
        }
    }

    public void XokNitcuF7xVCJcQUX5yA0miR() {
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = this.sdbhhRYfknzIdJujVXPQfAD;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = this.sdbhhRYfknzIdJujVXPQfAD;
        if (B0jY33LFrjqai3A9ouPII51O)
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
        this.flagA && this.B0jY33LFrjqai3A9ouPII51O;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 239;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 2886;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 8583;
    }

    public void tK4C9P1j1bnyRbD6() {
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = textD;
        this.textA = textD;
        if (flagE && flagD)
        {
            flagA = !this.flagA;
        }
        this.ratioC = ratioA - ratioB;
        this._GWEAS6qnPJBbYWJ = this.y5bFhyROI35H9vKweMcNrfaRX9bPp + HyE2bpk7SE;
        if (YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4)
        {
            this.flagB = !this.flagB;
        }
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = valueB - dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6;
        this.ratioA = ratioB + UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.lQoFiwn1UEV8 = this.EkPB4fcrq5Kpq;
        countD = this.EkPB4fcrq5Kpq;
        ratioC = this.ratioC;
        ratioB = this.ratioC;
        ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = valueA + sdbhhRYfknzIdJujVXPQfAD;
    }

    public void BX9NCZasPwj08Jr() {
        this.OeEgNaP7fH97RjHvzbe8NqUVt9ujHOaXFPGC8IH = 93802;
        this.y5bFhyROI35H9vKweMcNrfaRX9bPp = 24476;
        this.nXyH_nRFTjG8nohGUbb5FKjYvCw6eJc0onF = 90537;
        this.YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4 = 
        flagE && W229LeF8NqlO5hUd4TEI3URCaYk0p8l;
        this.Ht_MQZPuFO6AYVO1ZmbicVKxd4ichDRdQS2Q = 70713;
        this._GWEAS6qnPJBbYWJ = 59342;
        this.countC = 88514;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        textB + textE;
        this._GWEAS6qnPJBbYWJ = 21753;
        this._GWEAS6qnPJBbYWJ = 59937;
        this.om6NlKDDJsj2eQK = 97037;
        this.Cpk1LxidBO_PYTqERJd = NtFnvq55pTQAu + EkPB4fcrq5Kpq;
        if (flagC && flagA)
        {
            this.flagC = !this.flagC;
        }
        this.sdbhhRYfknzIdJujVXPQfAD = 3927;
        this.valueB = 3824;
        this.valueA = 800;
        this.textC = 
        string.Format(DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb, this.textE);
        this.Cpk1LxidBO_PYTqERJd = EkPB4fcrq5Kpq * this.IwztsXqGs_5S_B52PtV3U8I1;
    }

    public void LJ0O8BcdKQpXE0K96G() {
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = 
        string.Format(CLAoOxDKbVSoBuKimX4ljON7mLmWGI ?? string.Empty, CLAoOxDKbVSoBuKimX4ljON7mLmWGI);
        this.flagE = this.flagD && B0jY33LFrjqai3A9ouPII51O;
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
        this.countC = om6NlKDDJsj2eQK - hR6rEBe26bvmoEgsFCZ3m0i0T35KW5Ccvi2FzBh;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = IhqUQCjE6TxY2QWW8ankDDFYR + textE;
        this.sdbhhRYfknzIdJujVXPQfAD = this.valueB * 
        this.sdbhhRYfknzIdJujVXPQfAD;
    }

    public void K6E3i9qS7qoMNlblqSxKBBE_Hj4NG6xdaeWn() {
        this.countA = 37748;
        this.m6eZ_27kFZdL9P = 28095;
        this.NtFnvq55pTQAu = 99930;
        this.ratioA = 7350;
        this.ratioC = 9894;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 3793;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 5394;
        this.valueA = 7852;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 8373;
        this.om6NlKDDJsj2eQK = 36130;
        this.m6eZ_27kFZdL9P = 89829;
        this.Qcscet3wlkyg2FKZaS3Fo6C7oKm3KAvi7i = 85877;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.ratioB = UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.ratioA = 7060;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 5817;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 7499;
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = 
        string.Format(textB ?? string.Empty, CLAoOxDKbVSoBuKimX4ljON7mLmWGI);
        this.ratioC = ratioC * ratioA;
        if (RkZu5htAxlItcB4jNejfQio5kVw && flagE)
        {
            this.flagD = !this.flagD;
        }
        this.flagE = 
        flagC && flagB;
    }

    public void ta6Vvz1Y7S4iKKIAdXop() {
        this.flagA = this.flagD || RkZu5htAxlItcB4jNejfQio5kVw;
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
        this.YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4 = 
        flagD && flagC;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 
        ZrvDbvC9zCSiN73jS6RHg6S2f6 * ratioC;
        for (int i = 0; 
        i < Ht_MQZPuFO6AYVO1ZmbicVKxd4ichDRdQS2Q; i++)
        {
            this.NtFnvq55pTQAu++;
            this.Cpk1LxidBO_PYTqERJd += NtFnvq55pTQAu;
        }
    }

    public void F6K9MfOPiRnL2H6uPol8tJXgR3Yrb9p1q() {
        this.textE = IhqUQCjE6TxY2QWW8ankDDFYR;
        this.textE = IhqUQCjE6TxY2QWW8ankDDFYR;
        this.countA = 
        IwztsXqGs_5S_B52PtV3U8I1 * Qcscet3wlkyg2FKZaS3Fo6C7oKm3KAvi7i;
        this.textD = 
        string.Format(textE ?? string.Empty, DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb);
        this.valueC = this.valueB / valueD;
        this.Ht_MQZPuFO6AYVO1ZmbicVKxd4ichDRdQS2Q = this.lz2SnINHck != 0 ? _GWEAS6qnPJBbYWJ / 
        this.lz2SnINHck : 0;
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

    public void yYTaQVZZEjy6b() {
        this.valueB = 7348;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 9043;
        this.sdbhhRYfknzIdJujVXPQfAD = 6094;
        this.m6eZ_27kFZdL9P = 40250;
        this.HyE2bpk7SE = 68046;
        this.oAN9T3AmsbbhbRUIQlC6ZDHOW49yf8E25dh43Xg = 80521;
        this.valueB = valueA + valueC;
        this.flagE = 
        YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4 || RkZu5htAxlItcB4jNejfQio5kVw;
        this.ratioA = ratioC / UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        if (flagB && flagA)
        {
            this.bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR = !bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR;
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

    public void IgBnpGiJ4NyZlIarnerB6N8cT() {
        this.sdbhhRYfknzIdJujVXPQfAD = valueA - 
        valueC;
        this.sdbhhRYfknzIdJujVXPQfAD = valueC - valueA;
        this.ratioC = this.ratioC * ratioC;
        this.W229LeF8NqlO5hUd4TEI3URCaYk0p8l = 
        flagA || flagE;
        this.valueB = this.sdbhhRYfknzIdJujVXPQfAD + valueD;
        this.B0jY33LFrjqai3A9ouPII51O = 
        YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4 && flagB;
        this.ratioB = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.m6eZ_27kFZdL9P = this.nexB6suYwbBEZxhEOmuZcGd1fOQ_;
        this.nexB6suYwbBEZxhEOmuZcGd1fOQ_ = this.nexB6suYwbBEZxhEOmuZcGd1fOQ_;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 
        ratioC * UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.ratioC = 
        ratioC / ZrvDbvC9zCSiN73jS6RHg6S2f6;
    }

    public void UG8Nh7PudpNz7JUQdQoomTYMQBOuQx1esS2ubh() {
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 
        ratioC + 
        this.ratioA;
        this.sdbhhRYfknzIdJujVXPQfAD = valueB - 
        valueC;
        this.textE = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb + textA;
        this.IwztsXqGs_5S_B52PtV3U8I1 = this.LYU14HvpFGvb;
        this.CsDYbOfuQRHc3zq1KJemLAVEwJxlQr = this.LYU14HvpFGvb;
        this.ratioB = 
        UQw0rkZBjEw32GFcQP6tlsjZBVtg / ratioA;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 
        ratioA * ratioB;
        if (bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR && 
        YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4)
        {
            this.B0jY33LFrjqai3A9ouPII51O = !B0jY33LFrjqai3A9ouPII51O;
        }
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 - this.valueA;
        this.valueA = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.valueC = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.sdbhhRYfknzIdJujVXPQfAD = this.sdbhhRYfknzIdJujVXPQfAD + sdbhhRYfknzIdJujVXPQfAD;
    }

    public void jv6HcBwCeVAl() {
        this.AN2o5dlhvf3 = om6NlKDDJsj2eQK;
        this.jjSlfLQeRSFl26AO2IGIVFjDDcRxnrCwc2x = om6NlKDDJsj2eQK;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 6469;
        this.valueD = 5582;
        this.valueB = 3689;
        this.sdbhhRYfknzIdJujVXPQfAD = 9475;
        this.valueC = 898;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 4468;
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = textB + textB;
        if (flagA || flagA)
        {
            this.flagA = !this.flagA;
        }
        this.valueC = valueC / ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.CsDYbOfuQRHc3zq1KJemLAVEwJxlQr = FJddp5G4LkSi1Wyl + oAN9T3AmsbbhbRUIQlC6ZDHOW49yf8E25dh43Xg;
        this.flagE = 
        bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR || YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4;
        this.textD = CLAoOxDKbVSoBuKimX4ljON7mLmWGI + IhqUQCjE6TxY2QWW8ankDDFYR;
        this.ratioB = 
        ratioB + ZrvDbvC9zCSiN73jS6RHg6S2f6;
    }

    public void LpIHMxM0hru4wHh3y() {
        for (int i = 0; 
        i < Qcscet3wlkyg2FKZaS3Fo6C7oKm3KAvi7i; i++)
        {
            this.HyE2bpk7SE++;
            this.lQoFiwn1UEV8 += HyE2bpk7SE;
        }
        this.countC = countC * 
        this.om6NlKDDJsj2eQK;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = ratioC - ratioA;
        this.textE = textD + textA;
        this.ratioC = 
        tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu * ZrvDbvC9zCSiN73jS6RHg6S2f6;
        if (bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR)
        {
            this.flagE = 
            !this.flagE;
        }
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 
        ratioB * UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        if (flagB && flagC)
        {
            this.bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR = !this.bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR;
        }
        if (bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR || flagC)
        {
            this.flagC = !this.flagC;
        }
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 
        ratioB * ZrvDbvC9zCSiN73jS6RHg6S2f6;
    }

    public void RjIH7Upf1fLy() {
        if (flagD || 
        flagB)
        {
            this.flagB = !flagB;
        }
        for (int i = 0; i < nexB6suYwbBEZxhEOmuZcGd1fOQ_; i++)
        {
            this.NtFnvq55pTQAu++;
            this.Qcscet3wlkyg2FKZaS3Fo6C7oKm3KAvi7i += NtFnvq55pTQAu;
        }
        this.B0jY33LFrjqai3A9ouPII51O = 
        flagC || YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4;
        this.jjSlfLQeRSFl26AO2IGIVFjDDcRxnrCwc2x = 49482;
        this.m6eZ_27kFZdL9P = 15476;
        this.y5bFhyROI35H9vKweMcNrfaRX9bPp = 41965;
        this.valueC = 6840;
        this.valueC = 9737;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 8553;
        this.sdbhhRYfknzIdJujVXPQfAD = 8107;
        this.valueA = 1080;
        this.valueC = 853;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        textB + textD;
        this.ratioC = ratioA - ZrvDbvC9zCSiN73jS6RHg6S2f6;
        this.countA = Qcscet3wlkyg2FKZaS3Fo6C7oKm3KAvi7i - lQoFiwn1UEV8;
        for (int j = 0; j < m6eZ_27kFZdL9P; j++)
        {
            this.lQoFiwn1UEV8++;
            this.lz2SnINHck += lQoFiwn1UEV8;
        }
    }

    public void b5T_f8YbcVNWF5cN1O1joa8cKZyJeAJ() {
        this.ratioC = 7796;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 1383;
        this.ratioB = 4428;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 
        ZrvDbvC9zCSiN73jS6RHg6S2f6 - ratioC;
        this.textB = 
        string.Format(textE ?? string.Empty, textC);
        this.EkPB4fcrq5Kpq = AN2o5dlhvf3 + Ht_MQZPuFO6AYVO1ZmbicVKxd4ichDRdQS2Q;
        this.hD0hKJ1P9jWGMGjAvNtG8w2oZZE3TTOcUApG2Tm = BOz3VTHU_ESrZipR - IwztsXqGs_5S_B52PtV3U8I1;
        this.YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4 = 
        flagB || W229LeF8NqlO5hUd4TEI3URCaYk0p8l;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        string.Format(CLAoOxDKbVSoBuKimX4ljON7mLmWGI ?? string.Empty, textE);
        this.ratioA = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.sdbhhRYfknzIdJujVXPQfAD = this.valueB;
        this.valueC = this.valueB;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 9582;
        this.valueB = 6053;
        this.valueC = 8068;
    }

    public void gNadDV9RfkA() {
        this.textD = CLAoOxDKbVSoBuKimX4ljON7mLmWGI;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = CLAoOxDKbVSoBuKimX4ljON7mLmWGI;
        this.countC = hR6rEBe26bvmoEgsFCZ3m0i0T35KW5Ccvi2FzBh - BOz3VTHU_ESrZipR;
        this.textB = 
        CLAoOxDKbVSoBuKimX4ljON7mLmWGI + textA;
        this.jjSlfLQeRSFl26AO2IGIVFjDDcRxnrCwc2x = countA - lQoFiwn1UEV8;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = valueD - valueB;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = ratioB - UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.valueA = 7655;
        this.valueC = 5714;
        this.valueC = 8487;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = ZrvDbvC9zCSiN73jS6RHg6S2f6 * ratioA;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 
        tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu + tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
    }

    public void oDrmkeg_5oakZJiGpdrKR_jpT8mJjxoZ7() {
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
        this.NtFnvq55pTQAu = this.countC;
        this.y5bFhyROI35H9vKweMcNrfaRX9bPp = countC;
        this.NtFnvq55pTQAu = this.OeEgNaP7fH97RjHvzbe8NqUVt9ujHOaXFPGC8IH * oAN9T3AmsbbhbRUIQlC6ZDHOW49yf8E25dh43Xg;
        this.valueD = 1302;
        this.valueA = 8029;
        this.sdbhhRYfknzIdJujVXPQfAD = 4972;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        textE + DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
    }

    public void JLKXiiepVoikS44ZETpaQTHS_kJvg() {
        this.textA = 
        IhqUQCjE6TxY2QWW8ankDDFYR + textB;
        this.W229LeF8NqlO5hUd4TEI3URCaYk0p8l = 
        B0jY33LFrjqai3A9ouPII51O || bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR;
        this.flagA = 
        flagA || 
        bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        string.Format(DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb ?? string.Empty, textD);
        this.Ht_MQZPuFO6AYVO1ZmbicVKxd4ichDRdQS2Q = 
        BOz3VTHU_ESrZipR + countC;
        for (int i = 0, end = 
        hD0hKJ1P9jWGMGjAvNtG8w2oZZE3TTOcUApG2Tm; i < end; i++)
        {
            this.hD0hKJ1P9jWGMGjAvNtG8w2oZZE3TTOcUApG2Tm++;
            this.FJddp5G4LkSi1Wyl += 
            hD0hKJ1P9jWGMGjAvNtG8w2oZZE3TTOcUApG2Tm;
        }
        this.valueA = this.valueD;
        this.sdbhhRYfknzIdJujVXPQfAD = valueD;
        this.m6eZ_27kFZdL9P = 
        hR6rEBe26bvmoEgsFCZ3m0i0T35KW5Ccvi2FzBh + this.countB;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        textE;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = textE;
        this.IwztsXqGs_5S_B52PtV3U8I1 = y5bFhyROI35H9vKweMcNrfaRX9bPp != 0 ? HyE2bpk7SE / y5bFhyROI35H9vKweMcNrfaRX9bPp : 0;
    }

    public void P9spX1C7davQitOygM9_GLC6SoRU() {
        this.IhqUQCjE6TxY2QWW8ankDDFYR = 
        textB + IhqUQCjE6TxY2QWW8ankDDFYR;
        this.ratioC = ZrvDbvC9zCSiN73jS6RHg6S2f6 + 
        tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.om6NlKDDJsj2eQK = this.om6NlKDDJsj2eQK + NtFnvq55pTQAu;
        this.textA = 
        this.textB + textB;
        this.countA = countA * m6eZ_27kFZdL9P;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 
        sdbhhRYfknzIdJujVXPQfAD + valueA;
        for (int i = 0; i < oAN9T3AmsbbhbRUIQlC6ZDHOW49yf8E25dh43Xg; i++)
        {
            this.lQoFiwn1UEV8++;
            this.countC += lQoFiwn1UEV8;
        }
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 
        valueD - valueB;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = ratioA * 
        ZrvDbvC9zCSiN73jS6RHg6S2f6;
        this.Ht_MQZPuFO6AYVO1ZmbicVKxd4ichDRdQS2Q = 
        this.countC - countD;
    }

    public void ARJkJd04OgifceVwtHtFLxV87fFTbyk() {
        this.valueA = sdbhhRYfknzIdJujVXPQfAD / valueA;
        this.countB = this.Qcscet3wlkyg2FKZaS3Fo6C7oKm3KAvi7i + 
        countA;
        this.valueC = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT - 
        sdbhhRYfknzIdJujVXPQfAD;
        for (int i = 0, end = 
        om6NlKDDJsj2eQK; i < end; i++)
        {
            this.EkPB4fcrq5Kpq++;
            this.om6NlKDDJsj2eQK += EkPB4fcrq5Kpq;
        }
        this.ratioC = ratioB;
        this.ratioB = ratioB;
        if (flagC)
        {
            this.flagD = 
            !this.bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR;
        }
        this.valueA = 
        this.valueA - this.valueB;
        this.NtFnvq55pTQAu = this.y5bFhyROI35H9vKweMcNrfaRX9bPp + nexB6suYwbBEZxhEOmuZcGd1fOQ_;
        this.textD = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = ratioB - tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
    }

    public void oIn5Q16lVPFo8() {
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 8803;
        this.valueC = 8248;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 551;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb + IhqUQCjE6TxY2QWW8ankDDFYR;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = ratioA * tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        if (W229LeF8NqlO5hUd4TEI3URCaYk0p8l && flagD)
        {
            this.B0jY33LFrjqai3A9ouPII51O = !B0jY33LFrjqai3A9ouPII51O;
        }
        this.ratioC = 7598;
        this.ratioB = 66.0f;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 6441;
        this.B0jY33LFrjqai3A9ouPII51O = flagC || RkZu5htAxlItcB4jNejfQio5kVw;
        if (flagC)
        {
            this.flagE = 
            !flagE;
        }
        if (RkZu5htAxlItcB4jNejfQio5kVw && YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4)
        {
            this.flagC = !this.flagC;
        }
        this.flagE = B0jY33LFrjqai3A9ouPII51O || flagD;
        this.ratioC = 3989;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 1305;
        this.ratioB = 1937;
    }

    public void sQbwk8ks5HAUJiffq_61loYJEf8AeCB1bDn0() {
        for (int i = 
        0; i < this.countC; 
        i++)
        {
            this.hD0hKJ1P9jWGMGjAvNtG8w2oZZE3TTOcUApG2Tm++;
            this.jjSlfLQeRSFl26AO2IGIVFjDDcRxnrCwc2x += hD0hKJ1P9jWGMGjAvNtG8w2oZZE3TTOcUApG2Tm;
        }
        this.DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb = 
        this.textD;
        this.textE = this.textD;
        this.AN2o5dlhvf3 = Qcscet3wlkyg2FKZaS3Fo6C7oKm3KAvi7i;
        this.y5bFhyROI35H9vKweMcNrfaRX9bPp = 
        this.Qcscet3wlkyg2FKZaS3Fo6C7oKm3KAvi7i;
        if (flagE)
        {
            this.flagE = !this.W229LeF8NqlO5hUd4TEI3URCaYk0p8l;
        }
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 8844;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 6441;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 3787;
        this.textD = 
        string.Format(textB ?? string.Empty, textA);
        this.BOz3VTHU_ESrZipR = 3357;
        this._GWEAS6qnPJBbYWJ = 68400;
        this.countA = 76224;
        this.countD = this.CsDYbOfuQRHc3zq1KJemLAVEwJxlQr + 
        y5bFhyROI35H9vKweMcNrfaRX9bPp;
        this.flagA = 
        this.flagB || this.flagC;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 5987;
        this.ratioC = 8284;
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 = 4398;
    }

    public void N8abQUrqjytl7Fa() {
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = 
        this.IhqUQCjE6TxY2QWW8ankDDFYR + textB;
        this.IhqUQCjE6TxY2QWW8ankDDFYR = textB + 
        this.textE;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 
        this.ratioA / ZrvDbvC9zCSiN73jS6RHg6S2f6;
        this.y5bFhyROI35H9vKweMcNrfaRX9bPp = m6eZ_27kFZdL9P;
        this.oAN9T3AmsbbhbRUIQlC6ZDHOW49yf8E25dh43Xg = m6eZ_27kFZdL9P;
        this.textA = 
        DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.textE = DYXyxB7YHK60eejaIFwHNEwDBO5x6Ob3SuJhlyb;
        this.valueD = valueB;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = valueB;
        this.bqlDDS7QRd7oIo0c8G8QBdC0pJTycTHqE6BMsR = 
        flagD || flagD;
        this.valueD = valueA / ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.ratioB = this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu + 
        this.ratioC;
        this.flagE = 
        flagB && B0jY33LFrjqai3A9ouPII51O;
    }

    public void yuK3MINtK2bTn3JTEeXRqVjXnMphR9wl() {
        this.CsDYbOfuQRHc3zq1KJemLAVEwJxlQr = oAN9T3AmsbbhbRUIQlC6ZDHOW49yf8E25dh43Xg;
        this.BOz3VTHU_ESrZipR = oAN9T3AmsbbhbRUIQlC6ZDHOW49yf8E25dh43Xg;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 - sdbhhRYfknzIdJujVXPQfAD;
        this.ratioA = ratioB / UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        if (B0jY33LFrjqai3A9ouPII51O)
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
        YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4)
        {
            this.YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4 = !this.YGl3O25WtWwY4DA0SBcxzXEmgQ5KNvtp_4;
        }
    }

    public void I9SjcdS3pk_RXQWbZtONnFpev_() {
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
            this.W229LeF8NqlO5hUd4TEI3URCaYk0p8l = 
            !this.flagA;
        }
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT * valueA;
        this.valueB = valueB / ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT;
        this.textE = this.textE + CLAoOxDKbVSoBuKimX4ljON7mLmWGI;
    }

    public void l9QwzKWdaenSGaKnd() {
        this.textD = 
        string.Format(textC ?? string.Empty, IhqUQCjE6TxY2QWW8ankDDFYR);
        this.ratioA = 
        ZrvDbvC9zCSiN73jS6RHg6S2f6 - this.ZrvDbvC9zCSiN73jS6RHg6S2f6;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 
        this.ZrvDbvC9zCSiN73jS6RHg6S2f6 + tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.CLAoOxDKbVSoBuKimX4ljON7mLmWGI = 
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

    public void vH_lJ5ZPdiS9OOq9z8QRygu5tl40RtYuD0LlPRl() {
        this.textE = textE + textB;
        this.ratioA = 2157;
        this.ratioC = 9986;
        this.tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu = 9173;
        this.textE = 
        string.Format(IhqUQCjE6TxY2QWW8ankDDFYR ?? string.Empty, 
        this.IhqUQCjE6TxY2QWW8ankDDFYR);
        this.textE = CLAoOxDKbVSoBuKimX4ljON7mLmWGI + textC;
        this.UQw0rkZBjEw32GFcQP6tlsjZBVtg = 
        ratioA / UQw0rkZBjEw32GFcQP6tlsjZBVtg;
        this.ratioC = 
        UQw0rkZBjEw32GFcQP6tlsjZBVtg + tWVYshmXoAaCmB87lebc4L0rDkHwz0aCdexnu;
        this.sdbhhRYfknzIdJujVXPQfAD = 
        valueC * valueB;
        this.jjSlfLQeRSFl26AO2IGIVFjDDcRxnrCwc2x = om6NlKDDJsj2eQK;
        this.nXyH_nRFTjG8nohGUbb5FKjYvCw6eJc0onF = om6NlKDDJsj2eQK;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 
        this.valueA / dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6;
        this.ZPFZ1N0oPyQWga4Yf7vSJOQ8LfeDTkWlhPy3j_rT = 3129;
        this.dWz6ZtRvdy7KWORmFAbHJgi8HblX7ThhzvE6 = 370;
        this.valueA = 6105;
    }
}
