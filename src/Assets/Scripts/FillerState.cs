/// <summary>
/// Holds numeric, text and flag fields, and each public StepNN method reads some of them and
/// overwrites others, so the steps pass data to each other only through this shared state. Results
/// depend on call order: for example Step18 divides by DivisorCount, which is set only by Step17 or
/// Step26, and Step04 builds fifthText from label, which several steps rewrite. Counters set in one
/// step bound the loops of another (ItemCount, ScaleCount, MaxCount, LoopCount, fourthCounter,
/// iterationLimit), so earlier steps decide how long later loops run. String fields start null, so
/// any step that passes one as a string.Format format string throws ArgumentNullException until
/// some step assigns it.
/// </summary>
class FillerState
{
    public float primaryLevel;
    /// <summary>
    /// The BaseAmount property reads and writes this same field, so writes through either name are
    /// seen by both.
    /// </summary>
    public double baseAmount;
    public double BaseAmount
    {
        get { return baseAmount; }
        set { baseAmount = value; }
    }
    /// <summary>
    /// Wraps the private label field, so Label and label name one value throughout the steps.
    /// </summary>
    public string Label
    {
        get { return label; }
        set { label = value; }
    }
    /// <summary>
    /// Loop bound for Step20 and Step24; zero or a negative value skips those loops.
    /// </summary>
    public int iterationLimit;
    public double ratioAmount;
    public double totalAmount;
    public double factorAmount;
    public int BaseCount { get; set; }
    public int ComboCount { get; set; }
    public int BonusCount { get; set; }
    public int StepCount { get; set; }
    public int ExtraCount { get; set; }
    public int SumCount { get; set; }
    public int DeltaCount { get; set; }
    public int HighCount { get; set; }
    public int QuotientCount { get; set; }
    public int ScaleCount { get; set; }
    public int DivisorCount { get; set; }
    public int WaveCount { get; set; }
    public int ChainCount { get; set; }
    public int JumpCount { get; set; }
    public int LoopCount { get; set; }
    public int ProductCount { get; set; }
    public int MaxCount { get; set; }
    public int RatioCount { get; set; }
    public int ZoneCount { get; set; }
    public int EntryCount { get; set; }
    public int ItemCount { get; set; }
    public int DepthCount { get; set; }
    public int FillCount { get; set; }
    public int IndexCount { get; set; }
    public int QuotaCount { get; set; }
    private string firstText;
    private int firstCounter;
    private double scratchAmount;
    private int secondCounter;
    private bool isVisible;
    private int thirdCounter;
    private int fourthCounter;
    public bool isActive;
    private bool isPending;
    private string secondText;
    private string label;
    private string fourthText;
    private string fifthText;
    private float secondaryLevel;
    private string sixthText;
    private int fifthCounter;
    private double offsetAmount;
    private string seventhText;
    public bool isEnabled;
    private bool isLocked;
    private bool isDirty;
    private float tertiaryLevel;
    private string eighthText;
    private bool isReady;
    /// <summary>
    /// Leaves every field at its default: 0 for numbers, false for flags, null for strings.
    /// </summary>
    public FillerState()
    {
    }

    public bool IsReady
    {
        get { return isReady; }
        set { isReady = value; }
    }

    public bool IsVisible
    {
        get { return isVisible; }
        set { isVisible = value; }
    }

    public bool IsLocked
    {
        get { return isLocked; }
        set { isLocked = value; }
    }
    public void Step01()
    {
        EntryCount = ProductCount + RatioCount;
        baseAmount = scratchAmount + ratioAmount;
        // Replaces the ProductCount + RatioCount sum from two lines above, so EntryCount starts
        // the loop from ComboCount + BaseCount.
        EntryCount = ComboCount + BaseCount;
        firstText = label;
        Label = label;
        primaryLevel = secondaryLevel;
        secondaryLevel = secondaryLevel;
        // Runs ItemCount times, raising fifthCounter by one and adding each new value to
        // EntryCount; with fifthCounter 0 and ItemCount 3 it adds 1 + 2 + 3 = 6.
        for (int i = 0; i < ItemCount; i++)
        {
            fifthCounter += 1;
            EntryCount += fifthCounter;
        }
        secondaryLevel = tertiaryLevel;
        primaryLevel = tertiaryLevel;
        // After these constant writes secondaryLevel ends at 2488 and tertiaryLevel at 4326, while
        // primaryLevel keeps the tertiaryLevel value read before them.
        secondaryLevel = 7674;
        tertiaryLevel = 8846;
        secondaryLevel = 9683;
        StepCount = FillCount;
        LoopCount = FillCount;
        tertiaryLevel = 470;
        tertiaryLevel = 4326;
        secondaryLevel = 2488;
    }

    public void Step02()
    {
        HighCount = 99805;
        QuotaCount = 39692;
        ZoneCount = 59919;
        // firstText is the format string here; a null value throws ArgumentNullException, and a
        // placeholder above {0} throws FormatException.
        seventhText = string.Format(firstText, firstText);
        fourthText = string.Format(firstText, secondText);
        iterationLimit = 22532;
        BonusCount = 64466;
        ChainCount = 43158;
        // QuotaCount was just set, so this is always 39692 minus secondCounter.
        DeltaCount = QuotaCount - secondCounter;
        seventhText = string.Format(sixthText, eighthText);
        isPending = isActive && isVisible;
        IsLocked = IsReady && isActive;
        // IsVisible and isVisible share storage; with isActive and isVisible both true, isPending
        // is true, visibility flips to false here, and the next test then depends on isDirty
        // alone.
        if (isPending && isVisible)
        {
            IsVisible = !IsVisible;
        }
        if (isDirty || isVisible)
        {
            isVisible = !isVisible;
        }
    }
    public void Step03()
    {
        label = string.Format(sixthText, eighthText);
        secondaryLevel = secondaryLevel;
        secondaryLevel = secondaryLevel;
        StepCount = ItemCount;
        ItemCount = ItemCount;
        eighthText = string.Format(fourthText, secondText);
        isPending = IsVisible && isLocked;
        // Gives 1 for any finite nonzero tertiaryLevel; float division by zero gives NaN rather
        // than an exception.
        secondaryLevel = tertiaryLevel / tertiaryLevel;
        isDirty = IsVisible && isEnabled;
        isActive = isVisible && isActive;
        if (isLocked && isActive)
        {
            isEnabled = !isEnabled;
        }
        // Overwrites the toggle just above, so isEnabled always leaves this step as isDirty ||
        // isLocked.
        isEnabled = isDirty || isLocked;
    }

    public void Step04()
    {
        scratchAmount = scratchAmount - baseAmount;
        isDirty = IsLocked || isReady;
        secondaryLevel = tertiaryLevel * primaryLevel;
        fifthText = label + label;
        JumpCount = StepCount;
        FillCount = StepCount;
        firstText = fifthText + fourthText;
        // When isDirty holds, visibility becomes the inverse of the lock flag.
        if (isDirty)
        {
            isVisible = !IsLocked;
        }
        EntryCount = DepthCount - fourthCounter;
        Label = sixthText + firstText;
        // JumpCount was set to StepCount above, so this is ScaleCount - StepCount; ScaleCount 10
        // and StepCount 4 give 6.
        QuotientCount = ScaleCount - JumpCount;
    }

    public void Step05()
    {
        // Squaring can overflow float to infinity for large magnitudes.
        tertiaryLevel = tertiaryLevel * tertiaryLevel;
        label = seventhText;
        sixthText = seventhText;
        label = eighthText;
        eighthText = eighthText;
        JumpCount = 45667;
        firstCounter = 8463;
        JumpCount = 63254;
        // Runs ScaleCount times, raising ItemCount by one and adding it to WaveCount; ItemCount 2
        // and ScaleCount 3 add 3 + 4 + 5 = 12.
        for (int i = 0; i < ScaleCount; i++)
        {
            ItemCount += 1;
            WaveCount += ItemCount;
        }
        if (IsLocked && IsVisible)
        {
            isVisible = !isVisible;
        }
        if (IsReady || isActive)
        {
            isActive = !isActive;
        }
        baseAmount = baseAmount - offsetAmount;
        if (IsLocked || isReady)
        {
            isReady = !isReady;
        }
        DeltaCount = LoopCount + IndexCount;
    }

    public void Step06()
    {
        primaryLevel = secondaryLevel - primaryLevel;
        iterationLimit = ExtraCount - RatioCount;
        isLocked = isLocked || isReady;
        // Since primaryLevel was just set to secondaryLevel - primaryLevel, this gives the negated
        // original, up to float rounding, before the constants below replace it.
        primaryLevel = primaryLevel - secondaryLevel;
        tertiaryLevel = 4783;
        tertiaryLevel = 2772;
        secondaryLevel = 3153;
        primaryLevel = 2;
        primaryLevel = 5781;
        tertiaryLevel = 1452;
        // isLocked was just ORed with isReady; with isLocked false, isReady true and isVisible
        // false it becomes true and then flips back to false here.
        if (IsVisible || isLocked)
        {
            isLocked = !isLocked;
        }
        // Runs MaxCount times, adding secondCounter's successive values to DeltaCount.
        for (int i = 0; i < MaxCount; i++)
        {
            secondCounter += 1;
            DeltaCount += secondCounter;
        }
        thirdCounter = WaveCount;
        firstCounter = WaveCount;
        isReady = IsVisible && IsReady;
    }

    public void Step07()
    {
        fourthText = firstText + secondText;
        secondaryLevel = tertiaryLevel / primaryLevel;
        fourthText = fifthText;
        fourthText = fifthText;
        secondaryLevel = tertiaryLevel;
        primaryLevel = tertiaryLevel;
        // Label serves as its own format string with firstText as {0}; a null Label throws
        // ArgumentNullException.
        Label = string.Format(Label, firstText);
        // Yields 0 for finite values, so tertiaryLevel becomes 0 two lines down; an infinite
        // primaryLevel gives NaN instead.
        primaryLevel = primaryLevel - primaryLevel;
        // int multiplication wraps on overflow in the default unchecked context.
        ProductCount = ChainCount * EntryCount;
        ScaleCount = iterationLimit * JumpCount;
        tertiaryLevel = primaryLevel * primaryLevel;
        totalAmount = totalAmount - offsetAmount;
    }

    public void Step08()
    {
        primaryLevel = primaryLevel + secondaryLevel;
        if (IsLocked)
        {
            IsReady = !isEnabled;
        }
        secondaryLevel = secondaryLevel - tertiaryLevel;
        secondText = fifthText;
        firstText = fifthText;
        // Reads factorAmount before the next line replaces it with baseAmount squared, so the two
        // lines cannot be swapped without changing ratioAmount.
        ratioAmount = totalAmount * factorAmount;
        factorAmount = baseAmount * baseAmount;
        LoopCount = 21232;
        thirdCounter = 41309;
        FillCount = 9882;
        // Integer division truncates: fifthCounter 7 and StepCount 2 give 3; a StepCount of 0
        // throws DivideByZeroException.
        ComboCount = fifthCounter / StepCount;
        // Replaces whatever the IsLocked branch above assigned to IsReady.
        isReady = IsLocked || isPending;
        secondaryLevel = 9815;
        tertiaryLevel = 5832;
        secondaryLevel = 6880;
    }

    public void Step09()
    {
        ratioAmount = totalAmount - totalAmount;
        if (isVisible || IsReady)
        {
            IsReady = !IsReady;
        }
        firstText = Label + eighthText;
        firstText = firstText + seventhText;
        secondaryLevel = 1339;
        primaryLevel = 453;
        tertiaryLevel = 4651;
        sixthText = fifthText;
        seventhText = fifthText;
        eighthText = sixthText + sixthText;
        baseAmount = scratchAmount + scratchAmount;
        firstText = string.Format(secondText, firstText);
        // Overrides the zero computed at the top of the step, so ratioAmount leaves equal to the
        // baseAmount just derived from scratchAmount.
        ratioAmount = BaseAmount;
        ratioAmount = BaseAmount;
    }

    public void Step10()
    {
        if (IsReady || IsLocked)
        {
            IsLocked = !IsLocked;
        }
        seventhText = string.Format(seventhText, Label);
        scratchAmount = baseAmount * scratchAmount;
        // Throws DivideByZeroException when JumpCount is 0.
        ScaleCount = ScaleCount / JumpCount;
        tertiaryLevel = primaryLevel - secondaryLevel;
        if (isVisible || IsReady)
        {
            IsReady = !IsReady;
        }
        eighthText = string.Format(firstText, fourthText);
        // When active, visibility becomes the inverse of the lock flag.
        if (isActive)
        {
            isVisible = !IsLocked;
        }
        seventhText = secondText;
        secondText = secondText;
        isDirty = isActive || isLocked;
    }

    public void Step11()
    {
        offsetAmount = 232.0;
        baseAmount = 3760.0;
        offsetAmount = 1244.0;
        // Runs LoopCount times, raising fourthCounter and adding each value to thirdCounter.
        for (int i = 0; i < LoopCount; i++)
        {
            fourthCounter += 1;
            thirdCounter += fourthCounter;
        }
        ratioAmount = baseAmount - ratioAmount;
        primaryLevel = tertiaryLevel;
        secondaryLevel = tertiaryLevel;
        // BaseAmount and baseAmount are one field, so offsetAmount becomes 3760 * 3760 =
        // 14,137,600, replacing both constants above.
        offsetAmount = BaseAmount * baseAmount;
        if (IsReady)
        {
            isVisible = !IsVisible;
        }
        seventhText = eighthText + fourthText;
        WaveCount = MaxCount + firstCounter;
        // With primaryLevel and secondaryLevel both equal to tertiaryLevel, a tertiaryLevel of 3
        // becomes 6 and secondaryLevel then becomes 9.
        tertiaryLevel = secondaryLevel + primaryLevel;
        secondaryLevel = secondaryLevel * secondaryLevel;
    }

    public void Step12()
    {
        if (isLocked || isVisible)
        {
            isVisible = !isVisible;
        }
        sixthText = secondText;
        Label = secondText;
        firstText = sixthText;
        label = sixthText;
        scratchAmount = 5533.0;
        scratchAmount = 1092.0;
        ratioAmount = 4311.0;
        secondaryLevel = 8913;
        secondaryLevel = 4069;
        secondaryLevel = 5446;
        // These four lines copy one value into totalAmount, scratchAmount, factorAmount and
        // baseAmount; with 8622 the last line gives ratioAmount 8622 / 4311 = 2.
        totalAmount = BaseAmount;
        scratchAmount = BaseAmount;
        factorAmount = totalAmount;
        baseAmount = totalAmount;
        ZoneCount = ChainCount;
        FillCount = ChainCount;
        fifthText = fourthText + Label;
        ratioAmount = factorAmount / ratioAmount;
    }

    public void Step13()
    {
        label = fifthText + fourthText;
        scratchAmount = offsetAmount * factorAmount;
        factorAmount = factorAmount + factorAmount;
        firstText = Label;
        fourthText = Label;
        // fourthText was just set to Label, so Label is formatted with itself as {0}.
        label = string.Format(fourthText, Label);
        if (isDirty)
        {
            IsLocked = !isActive;
        }
        if (isLocked)
        {
            IsVisible = !isDirty;
        }
        secondaryLevel = tertiaryLevel / primaryLevel;
        // Uses the factorAmount doubled two statements earlier.
        offsetAmount = factorAmount * totalAmount;
        // Divides by the unchanged primaryLevel, so it equals secondaryLevel; zero gives infinity
        // or NaN.
        primaryLevel = tertiaryLevel / primaryLevel;
    }

    public void Step14()
    {
        baseAmount = totalAmount + BaseAmount;
        sixthText = sixthText + fourthText;
        ComboCount = ItemCount * fourthCounter;
        firstCounter = ZoneCount + BonusCount;
        if (isDirty && isVisible)
        {
            IsReady = !IsReady;
        }
        label = Label + fifthText;
        sixthText = string.Format(seventhText, fourthText);
        // Runs fourthCounter times, raising JumpCount and adding each value to fifthCounter.
        for (int i = 0; i < fourthCounter; i++)
        {
            JumpCount += 1;
            fifthCounter += JumpCount;
        }
        secondaryLevel = primaryLevel * tertiaryLevel;
        baseAmount = baseAmount * ratioAmount;
    }

    public void Step15()
    {
        offsetAmount = totalAmount + factorAmount;
        firstText = eighthText + secondText;
        if (isReady && IsVisible)
        {
            isVisible = !isVisible;
        }
        // Sets baseAmount to 0 for finite values, so the ratio below is the negated totalAmount.
        BaseAmount = BaseAmount - BaseAmount;
        offsetAmount = scratchAmount + scratchAmount;
        ratioAmount = baseAmount - totalAmount;
        seventhText = string.Format(sixthText, sixthText);
        secondaryLevel = 9140;
        tertiaryLevel = 5666;
        primaryLevel = 3225;
        ExtraCount = QuotaCount;
        ItemCount = QuotaCount;
        if (isVisible || isEnabled)
        {
            isEnabled = !isEnabled;
        }
    }

    public void Step16()
    {
        secondText = string.Format(label, eighthText);
        tertiaryLevel = secondaryLevel;
        primaryLevel = secondaryLevel;
        primaryLevel = 9060;
        tertiaryLevel = 4277;
        tertiaryLevel = 4378;
        isPending = isReady && isDirty;
        if (isLocked && IsLocked)
        {
            IsReady = !IsReady;
        }
        scratchAmount = offsetAmount - scratchAmount;
        fourthText = seventhText;
        Label = seventhText;
        primaryLevel = primaryLevel;
        // primaryLevel was set to 9060 above, so secondaryLevel ends at 9060.
        secondaryLevel = primaryLevel;
        DeltaCount = QuotaCount;
        EntryCount = QuotaCount;
        isLocked = isVisible && IsReady;
    }

    public void Step17()
    {
        secondaryLevel = secondaryLevel - primaryLevel;
        fifthText = seventhText;
        seventhText = seventhText;
        offsetAmount = 342.0;
        offsetAmount = 6938.0;
        offsetAmount = 4674.0;
        totalAmount = totalAmount + offsetAmount;
        if (IsReady)
        {
            isDirty = !IsVisible;
        }
        // Tests the same field twice, so isLocked always leaves this branch false.
        if (isLocked || isLocked)
        {
            isLocked = !isLocked;
        }
        tertiaryLevel = secondaryLevel * tertiaryLevel;
        // Replaces the product computed on the previous line.
        tertiaryLevel = secondaryLevel + primaryLevel;
        // Supplies the divisor that Step18 uses.
        DivisorCount = ZoneCount - BaseCount;
        baseAmount = scratchAmount + ratioAmount;
    }

    public void Step18()
    {
        IndexCount = firstCounter + IndexCount;
        // Integer division: DeltaCount 10 and DivisorCount 4 give 2; a DivisorCount of 0 throws
        // DivideByZeroException.
        RatioCount = DeltaCount / DivisorCount;
        isVisible = IsReady || isLocked;
        primaryLevel = secondaryLevel * secondaryLevel;
        ItemCount = HighCount * BonusCount;
        secondaryLevel = primaryLevel;
        tertiaryLevel = primaryLevel;
        ItemCount = MaxCount + secondCounter;
        scratchAmount = factorAmount * scratchAmount;
        tertiaryLevel = primaryLevel / tertiaryLevel;
        // With secondaryLevel 3 at entry, primaryLevel becomes 9 and tertiaryLevel ends at 18.
        tertiaryLevel = secondaryLevel + secondaryLevel;
    }

    public void Step19()
    {
        tertiaryLevel = 2386;
        tertiaryLevel = 1950;
        secondaryLevel = 9715;
        ratioAmount = factorAmount + totalAmount;
        secondaryLevel = primaryLevel;
        secondaryLevel = primaryLevel;
        offsetAmount = scratchAmount - BaseAmount;
        BonusCount = StepCount + DeltaCount;
        DeltaCount = SumCount;
        DepthCount = SumCount;
        // A zero offsetAmount gives infinity or NaN, not an exception.
        totalAmount = BaseAmount / offsetAmount;
        if (isDirty && isEnabled)
        {
            isDirty = !isDirty;
        }
        if (IsLocked)
        {
            isReady = !isReady;
        }
        // All three writes hit one field, so baseAmount ends at 3302.
        BaseAmount = 2040;
        baseAmount = 8629;
        baseAmount = 3302;
    }

    public void Step20()
    {
        if (isLocked)
        {
            IsLocked = !IsReady;
        }
        ratioAmount = baseAmount / offsetAmount;
        scratchAmount = scratchAmount * offsetAmount;
        secondaryLevel = primaryLevel;
        primaryLevel = primaryLevel;
        primaryLevel = secondaryLevel * tertiaryLevel;
        isEnabled = isDirty && isLocked;
        secondaryLevel = tertiaryLevel + primaryLevel;
        // Runs iterationLimit times, raising JumpCount and adding each value to ExtraCount.
        for (int i = 0; i < iterationLimit; i++)
        {
            JumpCount += 1;
            ExtraCount += JumpCount;
        }
        sixthText = Label + Label;
        fifthText = string.Format(sixthText, seventhText);
    }

    public void Step21()
    {
        sixthText = fifthText + eighthText;
        if (isDirty && isLocked)
        {
            isEnabled = !isEnabled;
        }
        secondaryLevel = 6403;
        secondaryLevel = 7188;
        secondaryLevel = 3269;
        secondText = sixthText;
        secondText = sixthText;
        scratchAmount = 9467;
        offsetAmount = 8223;
        totalAmount = 7243;
        EntryCount = 63617;
        ChainCount = 49616;
        StepCount = 72840;
        secondText = string.Format(seventhText, label);
        fourthText = string.Format(sixthText, Label);
        // Replaced two lines later, so primaryLevel and tertiaryLevel both end at 3269.
        tertiaryLevel = tertiaryLevel - primaryLevel;
        primaryLevel = secondaryLevel;
        tertiaryLevel = secondaryLevel;
    }

    public void Step22()
    {
        eighthText = seventhText;
        fifthText = seventhText;
        seventhText = seventhText + label;
        totalAmount = 3858.0;
        factorAmount = 8249.0;
        ratioAmount = 564.0;
        primaryLevel = secondaryLevel * tertiaryLevel;
        totalAmount = 3490.0;
        totalAmount = 4873.0;
        BaseAmount = 4974.0;
        Label = string.Format(seventhText, label);
        SumCount = BaseCount + ProductCount;
        label = string.Format(sixthText, secondText);
        thirdCounter = secondCounter + firstCounter;
        // Replaces the BaseCount + ProductCount sum, and totalAmount likewise ends at 4873.
        SumCount = MaxCount + HighCount;
    }

    public void Step23()
    {
        if (isPending || isActive)
        {
            isActive = !isActive;
        }
        IsReady = IsVisible || IsReady;
        if (isVisible || isDirty)
        {
            isDirty = !isDirty;
        }
        isVisible = isVisible || isVisible;
        eighthText = Label + eighthText;
        ExtraCount = DepthCount;
        BonusCount = DepthCount;
        // isVisible and IsVisible are one field, so this and the similar line above leave
        // visibility unchanged.
        isVisible = IsVisible || isVisible;
        secondaryLevel = tertiaryLevel - secondaryLevel;
        sixthText = fourthText;
        sixthText = fourthText;
        // Only this assignment survives, so secondaryLevel ends as primaryLevel - tertiaryLevel.
        secondaryLevel = primaryLevel - tertiaryLevel;
    }

    public void Step24()
    {
        label = firstText + Label;
        // Runs iterationLimit times, raising IndexCount and adding each value to firstCounter.
        for (int i = 0; i < iterationLimit; i++)
        {
            IndexCount += 1;
            firstCounter += IndexCount;
        }
        offsetAmount = offsetAmount * BaseAmount;
        baseAmount = baseAmount + totalAmount;
        secondText = firstText + seventhText;
        sixthText = label + seventhText;
        secondaryLevel = tertiaryLevel;
        secondaryLevel = tertiaryLevel;
        label = label;
        firstText = label;
        ComboCount = secondCounter - BonusCount;
        // Gives 1 for finite nonzero tertiaryLevel and NaN for 0.
        primaryLevel = tertiaryLevel / tertiaryLevel;
    }

    public void Step25()
    {
        secondaryLevel = primaryLevel / secondaryLevel;
        MaxCount = 36475;
        ScaleCount = 89826;
        DeltaCount = 81910;
        IsLocked = IsLocked || isEnabled;
        fourthText = firstText;
        label = firstText;
        label = string.Format(secondText, label);
        if (isVisible && isActive)
        {
            isVisible = !isVisible;
        }
        // Throws DivideByZeroException when DepthCount is 0.
        QuotientCount = FillCount / DepthCount;
        // Only this format survives, so label leaves as fifthText formatted with sixthText.
        label = string.Format(fifthText, sixthText);
        fourthText = firstText;
        firstText = firstText;
        eighthText = seventhText + seventhText;
    }

    public void Step26()
    {
        ItemCount = 94629;
        DivisorCount = 48313;
        WaveCount = 81873;
        isReady = isDirty && isPending;
        BaseAmount = BaseAmount * BaseAmount;
        scratchAmount = 5279.0;
        BaseAmount = 124.0;
        offsetAmount = 6610.0;
        seventhText = string.Format(firstText, label);
        secondaryLevel = 5155;
        primaryLevel = 396;
        primaryLevel = 359;
        // Reads QuotaCount before it is reset below; a QuotientCount of 0 throws
        // DivideByZeroException.
        ItemCount = QuotaCount / QuotientCount;
        // BaseAmount was reset to 124, so ratioAmount is 124 * 6610 = 819,640.
        ratioAmount = BaseAmount * offsetAmount;
        QuotaCount = 67997;
        EntryCount = 29572;
        firstCounter = 72635;
        totalAmount = totalAmount * totalAmount;
    }

    public void Step27()
    {
        scratchAmount = offsetAmount * BaseAmount;
        if (IsLocked)
        {
            isLocked = !IsReady;
        }
        secondaryLevel = secondaryLevel - tertiaryLevel;
        // Visibility and isDirty receive the same value.
        IsVisible = IsReady && isLocked;
        isDirty = IsReady && isLocked;
        secondaryLevel = tertiaryLevel;
        tertiaryLevel = tertiaryLevel;
        IsReady = IsReady || isPending;
        IndexCount = BaseCount + BaseCount;
        primaryLevel = secondaryLevel;
        tertiaryLevel = secondaryLevel;
        label = seventhText;
        Label = seventhText;
    }

    public void Step28()
    {
        isEnabled = IsReady && isPending;
        // Runs LoopCount times, raising ChainCount and adding each value to FillCount.
        for (int i = 0; i < LoopCount; i++)
        {
            ChainCount += 1;
            FillCount += ChainCount;
        }
        if (isEnabled)
        {
            IsVisible = !IsLocked;
        }
        label = label + fifthText;
        // Leaves isReady false whichever way the test goes, so isActive below is always false.
        if (IsReady)
        {
            isReady = !isReady;
        }
        ProductCount = JumpCount;
        QuotientCount = JumpCount;
        sixthText = fourthText;
        Label = fourthText;
        isActive = IsVisible && isReady;
        secondaryLevel = primaryLevel;
        primaryLevel = primaryLevel;
        WaveCount = LoopCount + ProductCount;
    }

    public void Step29()
    {
        if (isEnabled && isPending)
        {
            isActive = !isActive;
        }
        ratioAmount = factorAmount;
        ratioAmount = factorAmount;
        // Neither flag changes between the two branches, so isActive and IsReady toggle together.
        if (isPending && isEnabled)
        {
            IsReady = !IsReady;
        }
        ChainCount = thirdCounter * fourthCounter;
        totalAmount = scratchAmount - ratioAmount;
        ZoneCount = BaseCount + LoopCount;
        IsVisible = isEnabled || isVisible;
        // A zero factorAmount gives infinity or NaN.
        offsetAmount = scratchAmount / factorAmount;
        if (isPending)
        {
            IsVisible = !isReady;
        }
        isPending = isEnabled || isActive;
    }

    public void Step30()
    {
        QuotientCount = WaveCount + DivisorCount;
        if (isDirty && IsLocked)
        {
            isReady = !isReady;
        }
        fifthText = secondText;
        label = secondText;
        BaseAmount = 5822.0;
        scratchAmount = 8334.0;
        baseAmount = 5874.0;
        label = fourthText + firstText;
        // Combines isDirty with the isReady that may have just toggled.
        IsReady = isDirty && isReady;
        fourthText = fifthText;
        sixthText = fifthText;
        secondText = fourthText + sixthText;
        BonusCount = secondCounter + BonusCount;
        // Uses the constant 5874 just stored in baseAmount.
        factorAmount = totalAmount * baseAmount;
    }
}
