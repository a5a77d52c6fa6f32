/*
 * Holds a block of mutable counters, doubles, floats, flags and strings that thirty public Step
 * methods read and overwrite in place. No Step calls another Step, and none takes arguments or
 * returns a value, so all data passes between them through the fields. Five properties are aliases
 * for private or public fields, so a write through either name changes the same value. Each Step's
 * result depends on which Steps ran before it and in what order. Integer divisions are guarded
 * against a zero divisor. Several string.Format calls use a field as the format string, so that
 * text must have valid placeholders.
 */
using DG.Tweening;
using UnityEngine;

internal class StateShuffler
{
	public int CountB { get; set; }

	public bool flagA;

	private bool flagB;

	public bool flagC;

	public bool flagD;

	public string textA;

	public double valueA;

	private double valueB;

	private string textB;

	private string textC;

	private float ratioA;

	private float ratioB;

	private double valueC;

	private bool flagE;

	public double valueD;

	private double valueE;

	public int CountC { get; set; }

	public int CountD { get; set; }

	public int CountE { get; set; }

	public int countA;

	public int CountF { get; set; }

	public string textD;

	public int CountG { get; set; }

	public int CountH { get; set; }

	public int CountI { get; set; }

	private double valueF;

	private double valueG;

	private bool flagF;

	/// <summary>
	/// Reads and writes valueI directly. A write to valueI and a write to ScaledValue change the
	/// same value.
	/// </summary>
	public double ScaledValue
	{
		get
		{
			return valueI;
		}
		set
		{
			valueI = value;
		}
	}

	public float ratioC;

	private bool flagG;

	public int CountJ { get; set; }

	public int CountK { get; set; }

	public float ratioD;

	private bool flagH;

	/// <summary>
	/// Reads and writes valueG. In Step01, valueG = 7597 is overwritten by OffsetValue = 5651 on
	/// the next line.
	/// </summary>
	public double OffsetValue
	{
		get
		{
			return valueG;
		}
		set
		{
			valueG = value;
		}
	}

	public float ratioE;

	private bool flagI;

	private double valueH;

	/// <summary>
	/// Reads and writes flagA, so IsEnabled and flagA are always equal.
	/// </summary>
	public bool IsEnabled
	{
		get
		{
			return flagA;
		}
		set
		{
			flagA = value;
		}
	}

	/// <summary>
	/// Reads and writes textC. Setting textC and then Caption, as Step01 does, writes the same
	/// field twice.
	/// </summary>
	public string Caption
	{
		get
		{
			return textC;
		}
		set
		{
			textC = value;
		}
	}

	private double valueI;

	private bool flagJ;

	private float ratioF;

	public int CountL { get; set; }

	public int CountM { get; set; }

	public int CountN { get; set; }

	public int CountO { get; set; }

	public int CountP { get; set; }

	public int CountQ { get; set; }

	public int CountR { get; set; }

	public int CountS { get; set; }

	public int CountT { get; set; }

	public int CountU { get; set; }

	public int CountV { get; set; }

	public int CountW { get; set; }

	/// <summary>
	/// Reads and writes textD. This makes Label and textD interchangeable in every Step.
	/// </summary>
	public string Label
	{
		get
		{
			return textD;
		}
		set
		{
			textD = value;
		}
	}

	public int CountX { get; set; }

	public int CountY { get; set; }

	public int CountZ { get; set; }

	public void Step01()
	{
		if (flagF)
		{
			flagC = !flagH;
		}
		// After this branch, flagD equals (!flagD && flagB) from before it. A true flagD becomes
		// false, and a false flagD becomes true only when flagB is set.
		if (flagB || flagD)
		{
			flagD = !flagD;
		}
		if (flagB && flagE)
		{
			flagH = !flagH;
		}
		ratioC = 4127f;
		ratioF = 1892f;
		ratioF = 3788f;
		ratioE = ratioC / ratioB;
		flagA = flagH || flagD;
		ScaledValue = 4749.0;
		valueG = 7597.0;
		OffsetValue = 5651.0;
		flagB = flagE || IsEnabled;
		// textD is the format string here, with Label as {0}. If textD is "x{0}" and Label is "y",
		// the result is "xy". A null textD becomes an empty format and yields "".
		textB = string.Format(textD ?? string.Empty, Label);
		textC = textB;
		Caption = textB;
	}

	public void Step02()
	{
		ratioF = ratioA + ratioA;
		if (flagA || flagD)
		{
			flagD = !flagD;
		}
		OffsetValue = OffsetValue;
		valueC = OffsetValue;
		textD = textB + Caption;
		textA = textB;
		textC = textB;
		CountF = 73084;
		CountG = 18567;
		CountT = 30860;
		flagF = flagI && flagB;
		ratioA = ratioD * ratioD;
		ScaledValue = 1175.0;
		OffsetValue = 5652.0;
		valueG = 882.0;
		// The loop does nothing when CountM is zero or negative. With CountM = 3 and CountN = 0,
		// CountN becomes 1, 2, 3 and countA grows by 6.
		for (int i = 0; i < CountM; i++)
		{
			CountN++;
			countA += CountN;
		}
	}

	public void Step03()
	{
		ratioC = 9149f;
		ratioB = 928f;
		ratioD = 6441f;
		textB = string.Format(Caption ?? string.Empty, Caption);
		textA = textB;
		textA = textB;
		valueC = valueG + valueF;
		OffsetValue = valueE / valueG;
		ScaledValue = valueG * valueF;
		ratioB = ratioD;
		ratioB = ratioD;
		if (flagF || flagB)
		{
			flagB = !flagB;
		}
		ratioF = ratioE;
		ratioE = ratioE;
		ratioD = ratioF + ratioB;
	}

	public void Step04()
	{
		valueB = 2420.0;
		valueB = 6544.0;
		valueC = 2856.0;
		CountR = CountI - CountP;
		textB = textA;
		Caption = textA;
		CountR = CountH;
		CountK = CountH;
		textC = string.Format(textD ?? string.Empty, textB);
		// Addition is unchecked by default, so a large sum wraps to a negative int instead of
		// throwing.
		CountB = CountD + CountF;
		if (flagF)
		{
			flagE = !flagG;
		}
		CountX = CountD;
		CountP = CountD;
		ratioF = ratioA - ratioD;
		textD = string.Format(textA ?? string.Empty, textC);
	}

	public void Step05()
	{
		IsEnabled = flagC && flagE;
		textA = textA + textD;
		ratioE = ratioB;
		ratioE = ratioB;
		ratioA = ratioB / ratioB;
		ratioA = ratioC / ratioD;
		valueE = valueG * valueA;
		valueA = valueD * valueI;
		Label = string.Format(textC ?? string.Empty, Label);
		valueA = 474.0;
		valueC = 6387.0;
		valueF = 9904.0;
		flagA = flagJ || flagE;
	}

	public void Step06()
	{
		ratioF = ratioC / ratioB;
		flagI = flagJ && IsEnabled;
		// For a nonzero finite valueC the quotient is 1.0. For zero it is NaN, because double
		// division does not throw.
		valueD = valueC / valueC;
		valueH = valueH;
		valueB = valueH;
		valueF = valueB - valueH;
		ratioE = ratioA - ratioC;
		flagI = flagI || flagG;
		ratioF = 3340f;
		ratioD = 6193f;
		ratioF = 3984f;
		valueF = valueD + valueI;
		// After this block, IsEnabled equals (!IsEnabled && flagE) from before it.
		if (flagE || IsEnabled)
		{
			IsEnabled = !IsEnabled;
		}
	}

	public void Step07()
	{
		// The int product wraps on overflow, for example when both counts are large.
		CountB = CountK * CountR;
		if (flagA)
		{
			flagC = !IsEnabled;
		}
		if (IsEnabled && IsEnabled)
		{
			flagI = !flagI;
		}
		ratioD = ratioB + ratioE;
		// valueI is the field behind ScaledValue, so this quotient becomes the new ScaledValue.
		valueI = OffsetValue / valueC;
		textB = string.Format(textA ?? string.Empty, Caption);
		ratioC = ratioA - ratioA;
		Label = string.Format(textA ?? string.Empty, Label);
		valueE = valueB * valueB;
		CountJ = 44919;
		CountL = 32966;
		CountK = 73765;
	}

	public void Step08()
	{
		ratioC = ratioA * ratioE;
		ratioE = ratioD - ratioA;
		textC = Caption + textC;
		textA = Caption;
		textC = Caption;
		CountG = CountX;
		CountJ = CountX;
		valueD = 1522.0;
		OffsetValue = 4194.0;
		valueB = 1482.0;
		CountW = CountR;
		CountO = CountR;
		CountF = CountG - CountJ;
		valueF = ScaledValue + valueE;
		flagE = flagI || IsEnabled;
	}

	public void Step09()
	{
		// The guard avoids the DivideByZeroException that integer division throws, and yields 0
		// instead.
		CountE = CountH != 0 ? CountI / CountH : 0;
		valueB = OffsetValue * valueI;
		valueH = 3089.0;
		valueF = 4029.0;
		valueI = 6835.0;
		valueA = ScaledValue * valueB;
		textA = string.Format(textC ?? string.Empty, textA);
		CountT = CountM + CountE;
		ratioD = ratioD / ratioE;
		CountH = 67124;
		CountJ = 71665;
		CountN = 93622;
		CountD = CountO;
		CountQ = CountO;
		textB = textD + textB;
	}

	public void Step10()
	{
		valueC = ScaledValue / valueG;
		valueI = valueB + valueC;
		// A true flagG becomes false and a false one stays false, so flagG always leaves this Step
		// false.
		if (flagG || flagG)
		{
			flagG = !flagG;
		}
		ratioB = ratioF;
		ratioA = ratioF;
		flagA = flagB && flagI;
		textA = string.Format(Caption ?? string.Empty, textD);
		ratioC = ratioA / ratioA;
		textA = textA + textD;
		valueF = OffsetValue;
		valueD = OffsetValue;
		CountZ = CountM;
		CountK = CountM;
	}

	public void Step11()
	{
		valueB = 897.0;
		ScaledValue = 8906.0;
		OffsetValue = 3808.0;
		valueI = valueI;
		OffsetValue = valueI;
		textC = string.Format(Label ?? string.Empty, Label);
		valueB = 8330.0;
		valueB = 6498.0;
		valueC = 6016.0;
		if (flagD || flagA)
		{
			flagA = !flagA;
		}
		Label = string.Format(Caption, Label);
		Label = textA + textB;
		ratioA = ratioD / ratioA;
		ratioE = 7160f;
		ratioB = 134f;
		ratioA = 7991f;
		valueB = valueF / valueC;
	}

	public void Step12()
	{
		CountP = CountK - CountP;
		// ScaledValue is valueI, so this sets valueI to valueF divided by its own old value.
		valueI = valueF / ScaledValue;
		if (flagH && flagA)
		{
			flagJ = !flagJ;
		}
		textD = Label;
		textA = Label;
		textD = string.Format(textD ?? string.Empty, textC);
		valueG = 8696.0;
		valueH = 5808.0;
		valueG = 4408.0;
		ratioD = ratioE / ratioC;
		ratioA = ratioB / ratioD;
		OffsetValue = 4692.0;
		valueE = 7928.0;
		valueE = 7898.0;
		ratioF = ratioF / ratioB;
	}

	public void Step13()
	{
		ratioD = ratioD / ratioC;
		textD = textB;
		textA = textB;
		ratioC = ratioA - ratioE;
		Label = string.Format(Label ?? string.Empty, Caption);
		if (flagF && flagA)
		{
			flagI = !flagI;
		}
		Label = textC + textC;
		ScaledValue = valueF;
		valueD = valueF;
		CountB = CountJ + CountX;
		// IsEnabled flips only when both flagB and flagI are true after the toggle above.
		if (flagB && flagI)
		{
			IsEnabled = !IsEnabled;
		}
		ratioB = ratioE + ratioF;
	}

	public void Step14()
	{
		textD = textD + textB;
		ratioD = ratioA + ratioB;
		CountG = CountQ + CountG;
		Caption = string.Format(textC ?? string.Empty, textD);
		CountL = CountG + CountT;
		ratioF = ratioE;
		ratioD = ratioE;
		CountE = CountK - CountO;
		if (flagD)
		{
			flagF = !flagH;
		}
		Label = textB;
		textA = textB;
		// The int product wraps on overflow.
		CountJ = CountZ * CountC;
	}

	public void Step15()
	{
		CountT = CountH;
		CountZ = CountH;
		valueB = valueD / valueH;
		valueF = ScaledValue * OffsetValue;
		Label = textC;
		Caption = textC;
		valueB = valueC - valueH;
		if (flagE && flagH)
		{
			IsEnabled = !IsEnabled;
		}

		// CountW is incremented in the body and CountJ gains it in the iterator. With CountB = 2,
		// CountW = 0 and CountJ = 0, this ends with CountW = 2 and CountJ = 3.
		for (int i = 0; i < CountB; i++, CountJ += CountW) { CountW++; }
		ratioC = ratioB - ratioC;
		textB = string.Format(textC ?? string.Empty, textA);
		ratioE = ratioA;
		ratioE = ratioA;
	}

	public void Step16()
	{
		ratioE = ratioE;
		ratioF = ratioE;
		ratioD = ratioE + ratioB;
		valueI = 3500.0;
		valueH = 9405.0;
		valueE = 9573.0;
		IsEnabled = IsEnabled || flagB;
		if (flagF || flagC)
		{
			flagC = !flagC;
		}
		Caption = string.Format(Label ?? string.Empty, textA);
		CountD = CountZ - CountY;
		if (flagI)
		{
			flagF = !flagF;
		}
		textB = Caption + textC;
		// The guarded integer division gives 0 when CountW is zero.
		CountB = CountW != 0 ? CountC / CountW : 0;
	}

	public void Step17()
	{
		CountZ = CountB * CountB;
		if (flagF)
		{
			flagC = !flagH;
		}
		ratioE = ratioE + ratioF;
		flagJ = flagG || flagH;
		if (flagF || flagI)
		{
			flagI = !flagI;
		}
		CountU = CountN * CountL;
		CountY = CountH + countA;
		textA = textA;
		textD = textA;
		if (flagG && flagH)
		{
			flagJ = !flagJ;
		}
		if (flagH && flagD)
		{
			flagC = !flagC;
		}
	}

	public void Step18()
	{
		flagE = flagB && flagG;
		ratioB = ratioF - ratioD;
		valueF = valueE * valueD;
		// A true flagF becomes false and a false one stays false, so flagF leaves this Step false.
		if (flagF && flagF)
		{
			flagF = !flagF;
		}
		CountK = 94770;
		CountF = 87211;
		CountM = 93372;
		flagC = flagJ && flagH;
		ScaledValue = valueI / ScaledValue;
		countA = CountV;
		CountO = CountV;
		valueI = valueD - valueG;
		Caption = string.Format(textC ?? string.Empty, textA);
	}

	public void Step19()
	{
		ratioF = ratioA + ratioA;
		flagB = flagE || flagI;
		valueH = ScaledValue + valueH;
		valueH = valueD / valueH;
		OffsetValue = valueD - valueD;
		textB = string.Format(textC ?? string.Empty, Label);
		ratioA = 1764f;
		ratioF = 2355f;
		ratioB = 4588f;
		CountP = CountH - CountH;
		if (flagE || flagG)
		{
			flagG = !flagG;
		}
		textD = textD;
		textD = textD;
	}

	public void Step20()
	{
		textA = textA + Caption;
		valueC = 6151.0;
		valueD = 5307.0;
		valueC = 878.0;
		ratioF = ratioA / ratioB;
		ScaledValue = valueA + valueC;
		ratioD = ratioD / ratioF;
		flagE = flagE || flagJ;
		// Both divisions share one guard condition. When CountJ is 0, CountQ and CountP both
		// become 0.
		CountQ = CountJ != 0 ? CountB / CountJ : 0;
		textB = string.Format(textD ?? string.Empty, Caption);
		CountP = CountJ != 0 ? CountK / CountJ : 0;
		textD = textB + textC;
	}

	public void Step21()
	{
		textC = string.Format(Caption ?? string.Empty, textA);
		ratioB = ratioD + ratioB;
		CountE = 88227;
		CountU = 30677;
		CountC = 71201;
		textB = Label + textB;
		ratioC = ratioC * ratioD;
		CountX = CountF - CountS;
		textC = textA;
		textA = textA;
		ratioF = ratioF + ratioE;
		textD = string.Format(textB, textD);
		Caption = Caption;
		textD = Caption;
	}

	public void Step22()
	{
		if (flagD)
		{
			flagI = !flagG;
		}
		ratioD = ratioB - ratioB;
		ratioD = 9789f;
		ratioF = 8375f;
		ratioC = 6211f;
		ratioC = ratioF + ratioE;
		CountT = 73917;
		CountY = 9726;
		CountX = 33600;
		Caption = Label;
		textC = Label;
		ratioF = ratioF - ratioF;
		valueG = OffsetValue / valueF;
		CountO = CountK;
		CountH = CountK;
		ratioD = ratioF * ratioD;
	}

	public void Step23()
	{
		flagF = flagB || flagB;
		Caption = Caption + textB;
		ratioA = ratioB + ratioC;
		Caption = Caption;
		textC = Caption;
		if (flagC && flagD)
		{
			flagC = !flagC;
		}
		ratioC = 6631f;
		ratioC = 1788f;
		ratioA = 6248f;
		CountT = CountO;
		CountH = CountO;
		if (flagF || IsEnabled)
		{
			IsEnabled = !IsEnabled;
		}
		textB = Label;
		Caption = Label;
		CountL = CountN * CountW;
	}

	public void Step24()
	{
		textC = string.Format(textB ?? string.Empty, textD);
		valueA = 7961.0;
		ScaledValue = 8977.0;
		valueG = 479.0;
		textA = string.Format(textD ?? string.Empty, textA);
		CountZ = CountV;
		CountU = CountV;
		valueC = ScaledValue * valueD;
		if (flagG || flagC)
		{
			flagC = !flagC;
		}
		valueF = 4995.0;
		OffsetValue = 7346.0;
		valueH = 8968.0;
		CountL = CountO;
		CountX = CountO;
		textB = string.Format(textA, textD);
		ratioA = ratioC + ratioE;
	}

	public void Step25()
	{
		if (flagG || flagJ)
		{
			flagJ = !flagJ;
		}
		ratioB = ratioA - ratioB;
		Label = textB + textC;
		ratioD = ratioC * ratioC;
		valueA = valueI / valueG;
		CountQ = 82001;
		CountT = 59070;
		CountH = 41587;
		valueE = valueH / valueF;
		valueC = valueH;
		valueB = valueH;
		if (flagJ || flagD)
		{
			flagD = !flagD;
		}
		textD = Label;
		textC = Label;
	}

	public void Step26()
	{
		CountB = CountJ * CountF;
		CountR = CountD - CountU;
		flagD = flagC && IsEnabled;
		valueB = valueI - valueC;
		Caption = string.Format(textC ?? string.Empty, textB);
		if (flagA || flagF)
		{
			flagF = !flagF;
		}
		ratioD = 8760f;
		ratioA = 3861f;
		ratioF = 7571f;
		CountF = CountI != 0 ? CountR / CountI : 0;
		ratioE = ratioF / ratioB;
		CountC = CountD - CountP;
	}

	public void Step27()
	{
		textD = Label;
		textB = Label;
		CountL = 69095;
		CountN = 11426;
		CountV = 28611;
		valueB = valueI - valueE;
		ratioC = ratioB + ratioB;
		// CountQ is incremented in the body, then added to CountT in the iterator, once for each
		// value below CountM.
		for (int i = 0; i < CountM; i++, CountT += CountQ) { CountQ++; }
		valueA = 875.0;
		valueH = 8170.0;
		OffsetValue = 9843.0;
		CountZ = CountK * CountI;
		ratioC = ratioC / ratioB;
		textB = Caption + textD;
		ratioC = ratioE / ratioF;
	}

	public void Step28()
	{
		flagG = flagI && flagB;
		if (flagC)
		{
			flagE = !flagG;
		}
		ratioC = ratioF / ratioD;
		if (flagI || flagF)
		{
			flagF = !flagF;
		}
		ratioD = ratioC + ratioA;
		textC = string.Format(Caption ?? string.Empty, textB);
		Caption = Label;
		textD = Label;

		// end captures CountM before the loop, so incrementing CountM inside does not extend it.
		// With CountM = 2 and CountX = 0, CountM ends at 4 and CountX at 7 (3 + 4).
		for (int i = 0, end = CountM; i < end; i++, CountX += CountM) { CountM++; }
		CountD = CountO * CountO;
		ratioA = 8052f;
		ratioF = 1544f;
		ratioB = 583f;
	}

	public void Step29()
	{
		Caption = string.Format(textB ?? string.Empty, textC);
		if (IsEnabled)
		{
			flagG = !flagI;
		}
		textB = string.Format(textC, textA);
		textA = textC;
		textA = textC;
		ratioF = ratioB / ratioA;
		if (flagF)
		{
			IsEnabled = !flagF;
		}
		ratioD = ratioB * ratioF;
		IsEnabled = flagI && flagA;
		CountY = 42847;
		CountB = 53083;
		CountJ = 3132;
		textA = textD;
		Label = textD;
	}

	public void Step30()
	{
		Label = textA;
		textB = textA;
		ratioB = ratioC * ratioB;
		IsEnabled = flagG || flagH;
		valueF = 8891.0;
		valueE = 3131.0;
		OffsetValue = 3758.0;
		CountB = 33790;
		CountF = 78092;
		CountY = 48603;
		textD = textA;
		textD = textA;
		ratioC = ratioD * ratioE;
		ratioA = ratioD + ratioF;
		// textD equals textA and Label equals textA here, so textA is formatted with itself.
		// "a{0}" becomes "aa{0}".
		Label = string.Format(textD ?? string.Empty, Label);
		ratioB = ratioE - ratioA;
	}
}
