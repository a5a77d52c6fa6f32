/// <summary>
/// Holds a set of numeric, text and flag fields that a series of parameterless Step methods read
/// and overwrite in place, so each step's result depends on what earlier calls left behind, and
/// calling the steps in a different order gives different values. Several properties are aliases
/// that share one backing field: TextPrimary and TextSecondary both use textF, CountPrimary and
/// CountSecondary both use countH, DoubleProperty wraps DoubleC, FloatProperty wraps FloatB,
/// SecondFloatProperty wraps FloatD, and CountProperty wraps countA. A write through any alias is
/// seen at once by the field and by the other alias. Integer divisions throw DivideByZeroException
/// on a zero divisor, while float and double divisions give infinity or NaN instead. Loops bounded
/// by a Total count do nothing when that count is zero or negative.
/// </summary>
internal	class	StateBuffer			{
	
	
			public	double	DoubleA;
			
			public	float	FloatA;
			
			private	string	textA;
			
			/// <summary>
			/// Backing field of CountProperty, so Step09, Step17, Step18 and Step27 change it
			/// through that property.
			/// </summary>
			private	int	countA;
			
			private	int	countB;
			
			private	double	valueA;
			
			public	int	CountC;
			
			public	int	CountD;
			
			public	double	DoubleB;
			
			private	double	valueB;
			
			private	float	ratioA;
			
			/// <summary>
			/// Backing field of DoubleProperty, so a write to either one replaces the other's
			/// value.
			/// </summary>
			public	double	DoubleC;
			
			private	double	valueC;
			
			/// <summary>
			/// Backing field of FloatProperty.
			/// </summary>
			public	float	FloatB;
			
			private	int	countE;
			
			public	bool	Flag;
			
			private	string	textB;
			
			private	double	valueD;
			
			public	int	CountF;
			
			private	string	textC;
			
			public	int	CountG;
			
			private	string	textD;
			
			private	float	ratioB;
			
			private	double	valueE;
			
			public	float	FloatC;
			
			/// <summary>
			/// Shared backing field of CountPrimary and CountSecondary.
			/// </summary>
			private	int	countH;
			
			/// <summary>
			/// Backing field of SecondFloatProperty.
			/// </summary>
			public	float	FloatD;
			
			private	string	textE;
			
			private	double	valueF;
			
			/// <summary>
			/// Shared backing field of both TextPrimary and TextSecondary, so the last write
			/// through either one wins.
			/// </summary>
			private	string	textF;
			
	
	
		public	StateBuffer	(	)	{
			
		}
		public	int	Total1	{
			get;
			set;
		}
		public	int	Total2	{
			get;
			set;
		}
		public	int	Total3	{
			get;
			set;
		}
		public	int	Total4	{
			get;
			set;
		}
		public	int	Total5	{
			get;
			set;
		}
		public	string	TextPrimary	{
			
			get	{ return textF; }
			
			set	{ textF = value; }
						}
		public	int	CountPrimary	{
			
			get	{ return countH; }
			
			set	{ countH = value; }
						}
		public	int	Total6	{
			get;
			set;
		}
		public	int	Total7	{
			get;
			set;
		}
		public	int	Total8	{
			get;
			set;
		}
		public	int	Total9	{
			get;
			set;
		}
		public	int	Total10	{
			get;
			set;
		}
		public	int	Total11	{
			get;
			set;
		}
		public	int	Total12	{
			get;
			set;
		}
		public	int	Total13	{
			get;
			set;
		}
		public	double	DoubleProperty	{
			
			get	{ return DoubleC; }
			
			set	{ DoubleC = value; }
						}
		public	int	Total14	{
			get;
			set;
		}
		public	int	Total15	{
			get;
			set;
		}
		public	float	FloatProperty	{
			
			get	{ return FloatB; }
			
			set	{ FloatB = value; }
						}
		public	float	SecondFloatProperty	{
			
			get	{ return FloatD; }
			
			set	{ FloatD = value; }
						}
		public	int	Total16	{
			get;
			set;
		}
		public	int	Total17	{
			get;
			set;
		}
		/// <summary>
		/// Reads and writes the same textF as TextPrimary; it is not a separate slot.
		/// </summary>
		public	string	TextSecondary	{
			
			get	{ return textF; }
			
			set	{ textF = value; }
						}
		/// <summary>
		/// Same storage as CountPrimary (countH).
		/// </summary>
		public	int	CountSecondary	{
			
			get	{ return countH; }
			
			set	{ countH = value; }
						}
		public	int	Total18	{
			get;
			set;
		}
		public	int	Total19	{
			get;
			set;
		}
		public	int	CountProperty	{
			
			get	{ return countA; }
			
			set	{ countA = value; }
						}
		public	int	Total20	{
			get;
			set;
		}
		public	int	Total21	{
			get;
			set;
		}
		public	int	Total22	{
			get;
			set;
		}
		public	void	Step01(	)	{
			Total7 = countH + countE;
			textA = textB;
			TextPrimary = textB;
			// Whenever Flag is true this flips it, so Flag is false after this block.
			if (Flag || Flag) {
				Flag = !Flag;
			}
			valueF = valueF - DoubleC;
			DoubleProperty = valueB * valueF;
			valueD = valueA / DoubleA;
			Flag = Flag && Flag;
			TextSecondary = textC;
			textB = textC;
			textE = string.Format(textE, textD);
			textB = textF + textF;
		}
		public	void	Step02	(	)	{
			textA = textF + textC;
			valueD = valueE + valueB;
			// Uses the valueD just computed from the old valueE; for example, valueE 1 and valueB
			// 3 give valueD 4 and then valueE 0.75.
			valueE = valueB / valueD;
			valueC = DoubleB * DoubleB;
			if (Flag) {
				Flag = !Flag;
			}
			FloatC = FloatC + FloatC;
			FloatB = 5741f;
			FloatA = 202f;
			SecondFloatProperty = 2617f;
			// Throws DivideByZeroException when Total15 is zero, and the rest of the method is
			// then skipped.
			CountC = CountF / Total15;
			FloatA = FloatD / FloatA;
			Total20 = Total10 + CountF;
		}
		public	void	Step03(	)	{
			ratioB = SecondFloatProperty - FloatC;
			valueC = valueD * valueE;
			if (Flag && Flag) {
				Flag = !Flag;
			}
			FloatProperty = FloatA - SecondFloatProperty;
			if (Flag || Flag) {
				Flag = !Flag;
			}
			countA = Total15 * Total22;
			// TextSecondary reads textF, so textF serves as the format string for its own new
			// value; this throws FormatException if textF holds invalid placeholders.
			textF = string.Format(TextSecondary, textB);
			textA = textE + textC;
			textD = textF;
			TextSecondary = textF;
			ratioA = FloatB + ratioB;
		}
		public	void	Step04(	)	{
			SecondFloatProperty = 3615f;
			FloatProperty = 2894f;
			SecondFloatProperty = 801f;
			FloatA = FloatProperty;
			FloatA = FloatProperty;
			DoubleC = valueE + valueB;
			ratioB = ratioB + FloatD;
			DoubleC = DoubleProperty * DoubleA;
			valueD = valueB + DoubleA;
			Total22 = countE;
			Total5 = countE;
			Total7 = Total22 + countH;
			textD = textE + TextPrimary;
			if (Flag || Flag) {
				Flag = !Flag;
			}
		}
		public	void	Step05(	)	{
			ratioA = ratioB + FloatC;
			TextPrimary = TextPrimary + textA;
			Total7 = countE;
			CountF = countE;
			textF = string.Format(textB, textE);
			if (Flag && Flag) {
				Flag = !Flag;
			}
			textB = TextSecondary + textF;
			ratioB = ratioB - SecondFloatProperty;
			if (Flag || Flag) {
				Flag = !Flag;
			}
			Flag = Flag && Flag;
			countE = 54493;
			countB = 14667;
			Total4 = 5127;
		}
		public	void	Step06(	)	{
			Flag = Flag || Flag;
			TextSecondary = string.Format(textC, textC);
			// Stores into FloatB. If ratioB is zero, the result is infinity or NaN rather than an
			// exception.
			FloatProperty = ratioA / ratioB;
			valueF = DoubleC;
			DoubleC = DoubleC;
			textA = textB;
			textE = textB;
			Total20 = CountPrimary;
			CountG = CountPrimary;
			Total13 = 49115;
			Total2 = 16385;
			countH = 35810;
			if (Flag) {
				Flag = !Flag;
			}
			valueB = 8825d;
			DoubleA = 348d;
			DoubleA = 1987d;
			if (Flag || Flag) {
				Flag = !Flag;
			}
		}
		public	void	Step07(	)	{
			valueD = DoubleA + DoubleA;
			FloatA = FloatC * FloatProperty;
			valueD = valueF / valueF;
			DoubleC = DoubleB * valueE;
			Total19 = Total5 * Total14;
			// Throws DivideByZeroException when Total7 is zero.
			Total16 = Total2 / Total7;
			DoubleC = valueE + valueE;
			countB = 25647;
			CountG = 99329;
			CountG = 42032;
			textF = textA + textE;
			// Assigns to FloatD through SecondFloatProperty.
			SecondFloatProperty = FloatB - ratioA;
		}
		public	void	Step08(	)	{
			textB = TextSecondary + TextSecondary;
			TextSecondary = string.Format(textD, textC);
			if (Flag && Flag) {
				Flag = !Flag;
			}
			textD = textC;
			textB = textC;
			FloatD = ratioA * ratioB;
			TextPrimary = textE;
			textF = textE;
			if (Flag || Flag) {
				Flag = !Flag;
			}
			TextPrimary = textB;
			textD = textB;
			valueC = 2128d;
			valueD = 8636d;
			DoubleC = 602d;
			FloatC = FloatC;
			SecondFloatProperty = FloatC;
		}
		public	void	Step09(	)	{
			FloatA = FloatC - FloatD;
			Total9 = Total17 * Total11;
			if (Flag) {
				Flag = !Flag;
			}
			textA = string.Format(textB, textF);
			DoubleA = valueE * DoubleB;
			CountPrimary = Total16;
			CountProperty = Total16;
			Total20 = Total18 - CountC;
			FloatB = FloatC * FloatA;
			// The format string is textF, because TextSecondary reads that field, and the result
			// is written back into textF.
			TextPrimary = string.Format(TextSecondary, textA);
			Flag = Flag && Flag;
		}
		public	void	Step10(	)	{
			// Throws DivideByZeroException when Total12 is zero; otherwise the quotient sets how
			// many times the loop below runs.
			Total12 = Total9 / Total12;
			CountProperty = Total6;
			Total18 = Total6;
			Flag = Flag && Flag;
			valueA = DoubleA - DoubleB;
			Flag = Flag || Flag;
			Flag = Flag && Flag;
			FloatProperty = ratioB * FloatA;
			Flag = Flag && Flag;
			// DoubleProperty is DoubleC, so this is DoubleC / DoubleC: 1 for finite nonzero
			// values, NaN for zero or infinity.
			valueE = DoubleProperty / DoubleC;
			// Each pass raises CountC by one and adds it to countB; for example, CountC 0 and
			// three passes add 1+2+3 = 6.
			for (int	a = 0;
			a < Total12;
			a++)			{
				CountC++;
				countB += CountC;
			}
		}
		public	void	Step11(	)	{
			SecondFloatProperty = FloatC - SecondFloatProperty;
			FloatC = FloatD * FloatD;
			if (Flag && Flag) {
				Flag = !Flag;
			}
			valueF = valueC - valueA;
			Total1 = 33622;
			Total15 = 10663;
			Total19 = 63624;
			ratioA = FloatD / ratioB;
			Flag = Flag && Flag;
			ratioA = FloatB;
			ratioA = FloatB;
			DoubleProperty = valueE;
			valueB = valueE;
			ratioB = FloatB;
			FloatB = FloatB;
		}
		public	void	Step12(	)	{
			ratioA = FloatA;
			SecondFloatProperty = FloatA;
			TextPrimary = textD + textA;
			// SecondFloatProperty was just set to FloatA, so this is ratioB + FloatA.
			FloatB = ratioB + SecondFloatProperty;
			Flag = Flag && Flag;
			Total19 = Total14 - Total5;
			DoubleA = valueF * valueD;
			Total10 = 56959;
			Total14 = 58390;
			countB = 50138;
			FloatD = SecondFloatProperty * FloatB;
			valueC = DoubleA + valueA;
			SecondFloatProperty = FloatC / ratioA;
		}
		public	void	Step13(	)	{
			TextPrimary = textD + textD;
			FloatA = FloatB;
			ratioB = FloatB;
			Total5 = Total10 * Total9;
			textA = textC + TextSecondary;
			DoubleC = 8032d;
			valueC = 9657d;
			valueE = 4625d;
			valueA = valueF;
			DoubleProperty = valueF;
			FloatC = FloatD * FloatA;
			Total21 = Total9 + Total18;
			DoubleC = DoubleA - DoubleC;
			// Bounded by countH via CountPrimary; each pass increments Total17 and adds it to
			// Total14.
			for (int	a = 0;
			a < CountPrimary;
			a++)			{
				Total17++;
				Total14 += Total17;
			}
		}
		public	void	Step14(	)	{
			DoubleC = valueF / valueF;
			Total8 = Total5;
			countE = Total5;
			textC = textB;
			textA = textB;
			DoubleProperty = DoubleA / valueD;
			// The first toggle turns a true Flag false, so the later checks in this method find it
			// false and leave it false.
			if (Flag && Flag) {
				Flag = !Flag;
			}
			if (Flag) {
				Flag = !Flag;
			}
			if (Flag || Flag) {
				Flag = !Flag;
			}
			Flag = Flag || Flag;
			if (Flag && Flag) {
				Flag = !Flag;
			}
			SecondFloatProperty = FloatProperty;
			// FloatD and FloatC both take FloatB's value.
			FloatC = FloatProperty;
		}
		public	void	Step15(	)	{
			valueD = 4494d;
			DoubleC = 5175d;
			valueA = 4416d;
			textC = TextSecondary;
			textB = TextSecondary;
			valueA = valueF;
			DoubleProperty = valueF;
			DoubleA = valueA / DoubleB;
			for (int	a = 0;
			a < Total3;
			a++)			{
				Total19++;
				Total20 += Total19;
			}
			valueD = valueB + DoubleA;
			if (Flag && Flag) {
				Flag = !Flag;
			}
			Flag = Flag || Flag;
			// DoubleC equals valueF here, so DoubleA becomes valueF * valueF / DoubleB.
			DoubleA = DoubleC * DoubleA;
			textF = textB + textD;
		}
		public	void	Step16(	)	{
			valueF = DoubleC / valueB;
			textD = string.Format(textF, textA);
			FloatD = FloatA - FloatA;
			// Sets countH to countA − countE.
			CountPrimary = CountProperty - countE;
			FloatD = FloatProperty * FloatD;
			Flag = Flag && Flag;
			Flag = Flag && Flag;
			ratioA = FloatD + FloatC;
			valueF = valueC / valueA;
			CountC = Total5 - Total10;
		}
		public	void	Step17(	)	{
			FloatC = ratioB;
			FloatB = ratioB;
			Total12 = CountPrimary + Total5;
			if (Flag) {
				Flag = !Flag;
			}
			Total16 = countA - Total16;
			CountProperty = Total7 + Total21;
			// Throws DivideByZeroException when Total5 is zero.
			Total20 = Total20 / Total5;
			Flag = Flag && Flag;
			TextPrimary = TextSecondary;
			TextPrimary = TextSecondary;
			if (Flag) {
				Flag = !Flag;
			}
			SecondFloatProperty = 5477f;
			ratioA = 2129f;
			ratioA = 7164f;
		}
		public	void	Step18(	)	{
			if (Flag && Flag) {
				Flag = !Flag;
			}
			// Runs Total21 times; each pass raises Total3 and adds it to countA.
			for (int	a = 0;
			a < Total21;
			a++)			{
				Total3++;
				CountProperty += Total3;
			}
			FloatD = FloatC;
			SecondFloatProperty = FloatC;
			DoubleProperty = DoubleB / DoubleC;
			TextSecondary = textF + textC;
			if (Flag) {
				Flag = !Flag;
			}
			FloatD = SecondFloatProperty - FloatA;
			FloatC = FloatA * SecondFloatProperty;
			FloatProperty = FloatB / FloatProperty;
			FloatB = FloatD;
			FloatD = FloatD;
		}
		public	void	Step19(	)	{
			SecondFloatProperty = FloatB * FloatProperty;
			DoubleProperty = valueD;
			valueE = valueD;
			Total5 = Total12 * Total12;
			valueC = 7486d;
			valueC = 6812d;
			DoubleA = 933d;
			valueA = DoubleA - valueD;
			textF = textB + textF;
			ratioA = FloatC / ratioA;
			valueE = DoubleA - valueE;
			CountF = 86310;
			Total7 = 59574;
			countE = 25327;
			textB = textF + textD;
		}
		public	void	Step20	(	)	{
			textC = textC + textD;
			if (Flag || Flag) {
				Flag = !Flag;
			}
			valueE = DoubleB / DoubleB;
			valueA = DoubleB;
			DoubleB = DoubleB;
			DoubleA = 7944d;
			valueC = 829d;
			valueB = 2657d;
			textC = string.Format(TextPrimary, TextPrimary);
			DoubleProperty = 5011d;
			DoubleB = 2292d;
			DoubleC = 2100d;
			textF = textE + TextPrimary;
			Total11 = Total20;
			Total3 = Total20;
			Flag = Flag || Flag;
		}
		public	void	Step21	(	)	{
			Total5 = Total15 * Total12;
			// Writes countH.
			CountSecondary = Total19 + Total2;
			valueA = valueD;
			valueB = valueD;
			textC = string.Format(textF, textF);
			FloatC = 5645f;
			FloatB = 1659f;
			FloatA = 2219f;
			FloatA = FloatProperty / ratioA;
			// Throws DivideByZeroException when Total6 is zero.
			Total13 = Total8 / Total6;
			if (Flag) {
				Flag = !Flag;
			}
			DoubleC = DoubleC - valueC;
			DoubleProperty = 2423d;
			DoubleProperty = 5577d;
			DoubleC = 5345d;
		}
		public	void	Step22	(	)	{
			for (int	a = 0;
			a < Total13;
			a++)			{
				Total14++;
				Total22 += Total14;
			}
			FloatA = FloatD;
			FloatB = FloatD;
			if (Flag || Flag) {
				Flag = !Flag;
			}
			valueF = valueE + valueE;
			textA = string.Format(textA, textC);
			valueF = DoubleB - DoubleB;
			for (int	b = 0;
			b < Total6;
			b++)			{
				Total22++;
				Total15 += Total22;
			}
			valueF = valueA - DoubleB;
			// Throws DivideByZeroException when Total2 is zero.
			Total15 = CountC / Total2;
			if (Flag && Flag) {
				Flag = !Flag;
			}
		}
		public	void	Step23	(	)	{
			FloatB = FloatA;
			FloatC = FloatA;
			textF = textA + TextPrimary;
			textB = string.Format(TextSecondary, TextPrimary);
			if (Flag) {
				Flag = !Flag;
			}
			// Throws DivideByZeroException when Total21 is zero.
			CountSecondary = CountC / Total21;
			Total9 = CountG;
			Total17 = CountG;
			valueF = valueC;
			valueE = valueC;
			if (Flag) {
				Flag = !Flag;
			}
			Total14 = Total7 + Total1;
			FloatA = ratioA;
			FloatProperty = ratioA;
		}
		public	void	Step24	(	)	{
			// CountSecondary reads countH, so this is countB − countH.
			Total16 = countB - CountSecondary;
			FloatProperty = FloatC * FloatA;
			Flag = Flag || Flag;
			if (Flag) {
				Flag = !Flag;
			}
			TextSecondary = TextSecondary;
			textD = TextSecondary;
			for (int	a = 0;
			a < Total2;
			a++)			{
				Total15++;
				Total1 += Total15;
			}
			textC = textB;
			TextPrimary = textB;
			DoubleA = valueF / valueE;
			ratioB = FloatC;
			ratioA = FloatC;
			FloatC = 1431f;
			FloatB = 9100f;
			SecondFloatProperty = 4940f;
		}
		public	void	Step25	(	)	{
			valueC = DoubleProperty * DoubleB;
			Flag = Flag && Flag;
			// Runs Total14 times, growing CountF, which then bounds the loop in Step26.
			for (int	a = 0;
			a < Total14;
			a++)			{
				Total12++;
				CountF += Total12;
			}
			SecondFloatProperty = 664f;
			FloatC = 684f;
			ratioB = 4509f;
			textC = TextPrimary + textC;
			TextSecondary = textC + textD;
			FloatD = FloatC / FloatB;
			Total8 = 14753;
			CountC = 27317;
			Total22 = 63813;
			textD = string.Format(textB, textA);
			// Prepends textD to textF.
			TextSecondary = textD + TextSecondary;
		}
		public	void	Step26	(	)	{
			CountPrimary = CountG * Total7;
			if (Flag && Flag) {
				Flag = !Flag;
			}
			valueA = valueC - valueE;
			for (int	a = 0;
			a < CountF;
			a++)			{
				Total14++;
				Total19 += Total14;
			}
			valueA = valueF;
			valueF = valueF;
			if (Flag || Flag) {
				Flag = !Flag;
			}
			FloatD = 7909f;
			FloatProperty = 8898f;
			FloatA = 2456f;
			textF = string.Format(textC, TextPrimary);
			// Multiplies DoubleC by valueE in place.
			DoubleC = DoubleProperty * valueE;
			ratioB = ratioA;
			FloatC = ratioA;
		}
		public	void	Step27	(	)	{
			Flag = Flag || Flag;
			Flag = Flag || Flag;
			DoubleProperty = DoubleC + valueE;
			for (int	a = 0;
			a < Total6;
			a++)			{
				Total16++;
				Total4 += Total16;
			}
			// Evaluates to 1 for nonzero countA and throws DivideByZeroException when countA is
			// zero.
			Total2 = CountProperty / CountProperty;
			FloatD = ratioA / FloatB;
			ratioB = FloatB / ratioB;
			FloatA = FloatB;
			ratioA = FloatB;
			textB = TextPrimary;
			textC = TextPrimary;
			// TextPrimary is textF, so textE becomes textF doubled.
			textE = textC + textB;
		}
		public	void	Step28	(	)	{
			if (Flag && Flag) {
				Flag = !Flag;
			}
			valueD = valueE * DoubleProperty;
			Flag = Flag && Flag;
			TextSecondary = string.Format(TextPrimary, textD);
			Flag = Flag && Flag;
			FloatC = SecondFloatProperty;
			SecondFloatProperty = SecondFloatProperty;
			valueA = valueF;
			DoubleA = valueF;
			DoubleProperty = valueF * valueD;
			ratioB = FloatA;
			SecondFloatProperty = FloatA;
			DoubleProperty = DoubleA;
			valueA = DoubleA;
		}
		public	void	Step29	(	)	{
			FloatD = ratioA;
			FloatProperty = ratioA;
			Flag = Flag && Flag;
			if (Flag && Flag) {
				Flag = !Flag;
			}
			DoubleB = valueD;
			valueC = valueD;
			FloatA = FloatA + FloatD;
			valueA = valueE - valueC;
			SecondFloatProperty = FloatProperty / ratioB;
			Total17 = Total20;
			Total5 = Total20;
			Total20 = Total9 * Total7;
			SecondFloatProperty = FloatC;
			FloatA = FloatC;
		}
		public	void	Step30	(	)	{
			textB = string.Format(textD, textC);
			valueF = DoubleB - DoubleC;
			FloatD = SecondFloatProperty + ratioA;
			textA = string.Format(textD, textD);
			FloatA = ratioB * SecondFloatProperty;
			if (Flag) {
				Flag = !Flag;
			}
			Total2 = Total8 - Total2;
			textE = textC + TextSecondary;
			// DoubleC / DoubleA gives infinity or NaN rather than throwing when DoubleA is zero.
			valueB = DoubleC / DoubleA;
			FloatD = 1669f;
			SecondFloatProperty = 5808f;
			ratioA = 3197f;
		}
}
