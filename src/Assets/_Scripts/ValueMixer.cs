/*
 * Holds a set of number, text and flag values on a Unity MonoBehaviour and changes them through
 * thirty public Step methods. None of the Step methods takes parameters or calls another. Each
 * Step reads values left by earlier calls and overwrites others, so the result depends wholly on
 * which Steps run and in what order. Several properties only wrap fields, so writing through
 * either name changes the same value, while the int auto-properties keep their own storage. Counts
 * set in one Step, such as LoopCount, repeatCount, Limit, Ratio, Share and Iterations, set how
 * many times the loops in other Steps run.
 */
using UnityEngine;

public class ValueMixer : MonoBehaviour
{
    /// <summary>
    /// Unity serializes the public fields, so their starting values can come from the scene or the
    /// Inspector rather than from code; the private fields start at their defaults.
    /// </summary>
    private string suffixText;
    public int totalCount;
    public string prefixText;
    private float baseValue;
    private string patternText;
    public int baseCount;
    private double deltaAmount;
    public bool isEnabled;
    private string labelText;
    public int sourceCount;
    private bool isToggled;
    public string titleText;
    private float scratchValue;
    private int stepCount;
    public float offsetValue;
    public bool isReady;
    public float scaleValue;
    private string captionText;
    private float weightValue;
    private double divisorAmount;
    public int runningCount;
    private string formatText;
    private double totalAmount;
    public bool isActive;
    private int accumulatedCount;
    public bool isVisible;
    private int repeatCount;
    public double sourceAmount;
    private string messageText;
    public double limitAmount;

    /// <summary>
    /// This property wraps its field with no checks, so CaptionText and captionText are one value.
    /// FormatText, PrefixText, IsActive, LabelText, BaseCount, ScaleValue and WeightValue work the
    /// same way with their fields.
    /// </summary>
    public string CaptionText
    {
        get { return captionText; }
        set { captionText = value; }
    }

    /// <summary>
    /// This auto-property has its own hidden storage, apart from similarly named fields such as
    /// totalCount. The other get; set; int properties work the same way and start at 0.
    /// </summary>
    public int Total
    {
        get;
        set;
    }

    public int Factor
    {
        get;
        set;
    }

    public int Product
    {
        get;
        set;
    }

    public string FormatText
    {
        get { return formatText; }
        set { formatText = value; }
    }

    public int Quotient
    {
        get;
        set;
    }

    public int Tally
    {
        get;
        set;
    }

    public int Divisor
    {
        get;
        set;
    }

    public string PrefixText
    {
        get { return prefixText; }
        set { prefixText = value; }
    }

    public bool IsActive
    {
        get { return isActive; }
        set { isActive = value; }
    }

    public int Iterations
    {
        get;
        set;
    }

    public int Ratio
    {
        get;
        set;
    }

    public int Difference
    {
        get;
        set;
    }

    public int Limit
    {
        get;
        set;
    }

    public string LabelText
    {
        get { return labelText; }
        set { labelText = value; }
    }

    public int Position
    {
        get;
        set;
    }

    public int Counter
    {
        get;
        set;
    }

    public int BaseCount
    {
        get { return baseCount; }
        set { baseCount = value; }
    }

    public float ScaleValue
    {
        get { return scaleValue; }
        set { scaleValue = value; }
    }

    public int Increment
    {
        get;
        set;
    }

    public int Sum
    {
        get;
        set;
    }

    public int Extra
    {
        get;
        set;
    }

    public int Remainder
    {
        get;
        set;
    }

    public int Aggregate
    {
        get;
        set;
    }

    public int Seed
    {
        get;
        set;
    }

    public int Accumulator
    {
        get;
        set;
    }

    public int Share
    {
        get;
        set;
    }

    public int LoopCount
    {
        get;
        set;
    }

    public int Offset
    {
        get;
        set;
    }

    public float WeightValue
    {
        get { return weightValue; }
        set { weightValue = value; }
    }
    public void Step01()
    {
        // Once isEnabled is true it stays true here, and it also turns true when IsActive is; the
        // toggle below can still flip it.
        isEnabled = isEnabled || IsActive;
        scaleValue = 1514f;
        weightValue = 7147f;
        // WeightValue writes weightValue, so 6434 replaces the 7147 stored just above.
        WeightValue = 6434f;
        messageText = LabelText;
        patternText = LabelText;
        if (isVisible && isActive)
        {
            isEnabled = !isEnabled;
        }
        // ScaleValue reads scaleValue, so this gives 1514 + 1514 = 3028, which is then overwritten
        // with scaleValue itself.
        baseValue = scaleValue + ScaleValue;
        // LoopCount is the iteration count for the Step04 loop. This is int multiplication, so an
        // overflow wraps in an unchecked context.
        LoopCount = baseCount * repeatCount;
        offsetValue = scaleValue;
        baseValue = scaleValue;
        // The ?? keeps a null format away from string.Format, which would throw
        // ArgumentNullException. A placeholder beyond {0} would throw FormatException.
        labelText = string.Format(formatText ?? string.Empty, prefixText);
        LabelText = CaptionText + suffixText;
        // With the constants above, scaleValue ends as 1514 + 6434 = 7948.
        scaleValue = baseValue + WeightValue;
    }

    public void Step02()
    {
        // Double division by zero does not throw; it gives infinity or NaN. The value is replaced
        // a few lines below.
        totalAmount = sourceAmount / divisorAmount;
        if (isReady && isVisible)
        {
            isToggled = !isToggled;
        }
        formatText = string.Format(captionText ?? string.Empty, CaptionText);
        // Subtracting a value from itself gives 0, unless limitAmount is infinite or NaN, which
        // gives NaN.
        totalAmount = limitAmount - limitAmount;
        scaleValue = weightValue * ScaleValue;
        sourceCount = Accumulator;
        Product = Accumulator;
        formatText = string.Format(prefixText ?? string.Empty, CaptionText);
        // Quotient reads Sum before the next line replaces it, so swapping these two lines changes
        // the result.
        Quotient = Sum - Iterations;
        Sum = Share + accumulatedCount;
        // ScaleValue and scaleValue name the same field, so both writes leave it equal to
        // weightValue.
        ScaleValue = weightValue;
        scaleValue = weightValue;
    }

    public void Step03()
    {
        // WeightValue and weightValue are one field, so the subtraction two lines down uses the
        // sum written here.
        WeightValue = offsetValue + WeightValue;
        baseValue = scaleValue - baseValue;
        weightValue = offsetValue - weightValue;
        isVisible = isReady && isActive;
        weightValue = scaleValue;
        offsetValue = scaleValue;
        // Of these three writes to the same field, only 8949 remains; likewise sourceAmount ends
        // at 2257.
        ScaleValue = 1097f;
        WeightValue = 4611f;
        ScaleValue = 8949f;
        sourceAmount = totalAmount - deltaAmount;
        captionText = titleText + CaptionText;
        sourceAmount = 6358d;
        sourceAmount = 2257d;
        divisorAmount = 6360d;
        // isVisible was just set to isReady && isActive, so isReady becomes false whenever both
        // were true.
        if (isVisible && isVisible)
        {
            isReady = !isReady;
        }
    }

    public void Step04()
    {
        stepCount = accumulatedCount + baseCount;
        // Each pass increments Increment and adds the new value to Accumulator. With LoopCount 3
        // and both at 0, Increment ends at 3 and Accumulator at 6. A zero or negative LoopCount
        // skips the loop.
        for (int i = 0; i < LoopCount; i++)
        {
            Increment++;
            Accumulator += Increment;
        }
        Ratio = 61707;
        Difference = 10102;
        // Setting LoopCount to 7 after the loop means the next Step04 runs seven times, unless
        // Step01 or Step20 sets it first.
        LoopCount = 7;
        limitAmount = limitAmount;
        divisorAmount = limitAmount;
        if (isToggled || isEnabled)
        {
            isEnabled = !isEnabled;
        }
        PrefixText = suffixText + captionText;
        Seed = 99582;
        Counter = 46027;
        Difference = 21955;
        // This is integer division guarded against zero: baseCount 1000 gives 99582 / 1000 = 99,
        // and baseCount 0 gives 0.
        Quotient = baseCount != 0 ? Seed / baseCount : 0;
        PrefixText = captionText + titleText;
        isToggled = IsActive || isEnabled;
    }

    public void Step05()
    {
        ScaleValue = scaleValue;
        scratchValue = scaleValue;
        sourceAmount = totalAmount * totalAmount;
        if (isEnabled)
        {
            isVisible = !IsActive;
        }
        captionText = string.Format(patternText ?? string.Empty, LabelText);
        sourceAmount = totalAmount;
        sourceAmount = totalAmount;
        isEnabled = isToggled || isReady;
        captionText = patternText;
        labelText = patternText;
        // sourceAmount equals totalAmount from the lines above, so this doubles it; for example,
        // 1402 becomes 2804.
        totalAmount = totalAmount + sourceAmount;
        if (isEnabled || isActive)
        {
            isActive = !isActive;
        }
        messageText = string.Format(FormatText ?? string.Empty, messageText);
    }

    public void Step06()
    {
        LabelText = CaptionText;
        messageText = CaptionText;
        Share = sourceCount;
        Divisor = sourceCount;
        // Divisor was just set from sourceCount. Integer division truncates, so 10 / 3 = 3, and a
        // zero Divisor gives 0 instead of throwing.
        Ratio = Divisor != 0 ? accumulatedCount / Divisor : 0;
        divisorAmount = limitAmount + divisorAmount;
        suffixText = string.Format(captionText ?? string.Empty, LabelText);
        Aggregate = baseCount + stepCount;
        Seed = baseCount;
        Position = baseCount;
        scratchValue = WeightValue * scratchValue;
        isEnabled = isToggled && IsActive;
        // isActive and IsActive are the same flag. When it is true, isEnabled ends as !isToggled;
        // when it is false, isEnabled stays false.
        if (isActive && IsActive)
        {
            isEnabled = !isEnabled;
        }
    }

    public void Step07()
    {
        // The loop runs on repeatCount before a later line replaces it. With repeatCount 2 and
        // Tally 0, Tally ends at 2 and accumulatedCount grows by 1 + 2 = 3.
        for (int i = 0; i < repeatCount; i++)
        {
            Tally++;
            accumulatedCount += Tally;
        }
        // A float divided by itself gives 1 for finite non-zero values and NaN for 0.
        ScaleValue = offsetValue / offsetValue;
        // Extra also reads the old repeatCount, which is replaced on the next line.
        Extra = repeatCount + Quotient;
        repeatCount = Position * Limit;
        deltaAmount = divisorAmount - totalAmount;
        scratchValue = weightValue * ScaleValue;
        isActive = isEnabled && isToggled;
        captionText = patternText + CaptionText;
        Counter = Quotient;
        sourceCount = Quotient;
        totalAmount = 1402d;
        divisorAmount = 6628d;
        deltaAmount = 282d;
    }

    public void Step08()
    {
        runningCount = 67454;
        repeatCount = 47690;
        stepCount = 29670;
        scratchValue = baseValue;
        scaleValue = baseValue;
        // scaleValue equals baseValue here, so the quotient is 1, or NaN when baseValue is 0.
        weightValue = baseValue / scaleValue;
        patternText = titleText;
        labelText = titleText;
        if (isActive)
        {
            isToggled = !isReady;
        }
        sourceAmount = 948d;
        sourceAmount = 7516d;
        totalAmount = 8492d;
        if (isToggled)
        {
            isVisible = !IsActive;
        }
        PrefixText = labelText;
        captionText = labelText;
        // This uses the 7516 just stored in sourceAmount.
        divisorAmount = sourceAmount * limitAmount;
        // Through patternText, PrefixText and formatText both end as titleText.
        PrefixText = patternText;
        formatText = patternText;
    }

    public void Step09()
    {
        sourceAmount = limitAmount + totalAmount;
        patternText = captionText;
        titleText = captionText;
        captionText = string.Format(formatText ?? string.Empty, messageText);
        sourceAmount = totalAmount * limitAmount;
        if (isVisible)
        {
            isActive = !isReady;
        }
        WeightValue = offsetValue / ScaleValue;
        // captionText was just returned by string.Format, which never returns null, so the format
        // here is non-null.
        patternText = string.Format(captionText, FormatText);
        deltaAmount = sourceAmount - limitAmount;
        IsActive = IsActive || isVisible;
        // Traced with totalAmount 2 and limitAmount 3: sourceAmount is 6, deltaAmount is 3, and
        // the final sourceAmount is 5.
        sourceAmount = deltaAmount + totalAmount;
    }

    public void Step10()
    {
        sourceCount = BaseCount + Sum;
        PrefixText = messageText + LabelText;
        scaleValue = baseValue + scaleValue;
        weightValue = weightValue + ScaleValue;
        // After this and the next line, scaleValue, offsetValue and weightValue hold the same
        // value. The subtraction below therefore stores 0 in weightValue, unless that value is
        // infinite or NaN.
        ScaleValue = WeightValue;
        offsetValue = WeightValue;
        Total = 76911;
        Iterations = 43281;
        baseCount = 24903;
        WeightValue = ScaleValue - WeightValue;
        labelText = string.Format(patternText ?? string.Empty, LabelText);
        // The condition reduces to isActive, so true becomes false and false stays false; isActive
        // always ends false.
        if (isActive || IsActive)
        {
            IsActive = !IsActive;
        }
        isVisible = isVisible || isReady;
    }

    public void Step11()
    {
        // This is an int product with no overflow check.
        Quotient = Sum * Ratio;
        ScaleValue = scaleValue - weightValue;
        scaleValue = WeightValue * scaleValue;
        // Only the last writes remain: scaleValue is 60 and offsetValue is 6897.
        scaleValue = 4710f;
        offsetValue = 6897f;
        scaleValue = 60f;
        // This gives 0 for a finite deltaAmount, which then makes deltaAmount 0 as well when
        // totalAmount is finite.
        limitAmount = deltaAmount - deltaAmount;
        deltaAmount = limitAmount * totalAmount;
        totalAmount = sourceAmount * totalAmount;
        // isActive becomes isReady, so the toggle below clears it only when isToggled and isReady
        // are both true.
        isActive = isReady && isReady;
        if (isToggled && IsActive)
        {
            IsActive = !IsActive;
        }
        Extra = Total + totalCount;
    }

    public void Step12()
    {
        weightValue = baseValue + WeightValue;
        // As in Step10, this leaves isActive false, so IsActive reads false for the rest of this
        // method and isVisible ends false.
        if (isActive || IsActive)
        {
            IsActive = !IsActive;
        }
        scaleValue = baseValue;
        offsetValue = baseValue;
        if (IsActive && isEnabled)
        {
            isToggled = !isToggled;
        }
        sourceAmount = totalAmount / limitAmount;
        scaleValue = ScaleValue / ScaleValue;
        isReady = isToggled && isVisible;
        sourceAmount = limitAmount / limitAmount;
        isVisible = isReady && IsActive;
        // This is integer division guarded against zero.
        Share = Position != 0 ? Product / Position : 0;
    }

    public void Step13()
    {
        weightValue = 6745f;
        scaleValue = 3406f;
        scratchValue = 340f;
        offsetValue = baseValue + baseValue;
        // offsetValue becomes 2 * baseValue / 6745.
        offsetValue = offsetValue / weightValue;
        formatText = captionText + LabelText;
        // 6745 / 6745 = 1, so WeightValue briefly equals offsetValue before being set to 2140.
        weightValue = weightValue / weightValue;
        Counter = 21485;
        Sum = 8655;
        stepCount = 73868;
        WeightValue = offsetValue / WeightValue;
        isReady = isActive || isVisible;
        // This int difference can be negative when Limit exceeds Seed.
        Aggregate = Seed - Limit;
        offsetValue = 1437f;
        WeightValue = 2140f;
        scratchValue = 4868f;
    }

    public void Step14()
    {
        CaptionText = FormatText;
        titleText = FormatText;
        Extra = Position;
        totalCount = Position;
        repeatCount = 21753;
        totalCount = 15784;
        Iterations = 41382;
        totalAmount = 4694d;
        sourceAmount = 399d;
        totalAmount = 153d;
        totalAmount = divisorAmount + deltaAmount;
        baseCount = 2958;
        accumulatedCount = 86735;
        Product = 15662;
        prefixText = suffixText + formatText;
        // This divides by the sum above, giving divisorAmount / (divisorAmount + deltaAmount); for
        // example, 3 and 1 give 0.75.
        sourceAmount = divisorAmount / totalAmount;
        scaleValue = WeightValue * baseValue;
        CaptionText = CaptionText;
        // This replaces the prefixText built above, leaving it equal to the formatText read at the
        // top of the method.
        PrefixText = CaptionText;
    }

    public void Step15()
    {
        limitAmount = sourceAmount - divisorAmount;
        limitAmount = 327d;
        totalAmount = 1222d;
        sourceAmount = 579d;
        // With Limit 3 and Counter 0, Counter ends at 3 and Total grows by 6. Step20 sets Limit to
        // stepCount + baseCount.
        for (int i = 0; i < Limit; i++)
        {
            Counter++;
            Total += Counter;
        }
        if (IsActive || isReady)
        {
            isReady = !isReady;
        }
        weightValue = weightValue / scaleValue;
        // After this run of constants, totalAmount is 2224, deltaAmount 5197, sourceAmount 5829,
        // divisorAmount 3472 and limitAmount 7100.
        totalAmount = 8932d;
        deltaAmount = 5197d;
        sourceAmount = 4273d;
        totalAmount = 5605d;
        divisorAmount = 3472d;
        limitAmount = 7100d;
        sourceAmount = 2219d;
        sourceAmount = 5829d;
        totalAmount = 2224d;
        // WeightValue reads weightValue, so the quotient computed above is what remains.
        weightValue = WeightValue;
        baseValue = WeightValue;
        scaleValue = WeightValue * offsetValue;
    }

    public void Step16()
    {
        scratchValue = weightValue * ScaleValue;
        if (isEnabled && IsActive)
        {
            isToggled = !isToggled;
        }
        baseValue = 1305f;
        baseValue = 5900f;
        scaleValue = 4009f;
        prefixText = PrefixText;
        PrefixText = PrefixText;
        // ScaleValue now reads the 4009 stored above, so scratchValue = weightValue + 4009.
        scratchValue = weightValue + ScaleValue;
        captionText = PrefixText + LabelText;
        accumulatedCount = Share + stepCount;
        if (IsActive && isVisible)
        {
            isActive = !isActive;
        }
        Quotient = 92249;
        Counter = 80292;
        Total = 3904;
        if (isVisible)
        {
            isToggled = !isReady;
        }
    }

    public void Step17()
    {
        isActive = isEnabled && isEnabled;
        PrefixText = formatText + formatText;
        Iterations = BaseCount + Extra;
        // IsActive was just set to isEnabled, so isActive ends equal to isEnabled as it was on
        // entry.
        isActive = isEnabled || IsActive;
        if (isVisible && isReady)
        {
            isEnabled = !isEnabled;
        }
        WeightValue = scratchValue / WeightValue;
        if (isToggled || isReady)
        {
            isReady = !isReady;
        }
        divisorAmount = 816d;
        deltaAmount = 1699d;
        deltaAmount = 8417d;
        deltaAmount = sourceAmount + limitAmount;
        // This is integer division guarded against zero; for example, 67454 / 1000 = 67.
        runningCount = BaseCount != 0 ? runningCount / BaseCount : 0;
    }

    public void Step18()
    {
        // Extra and Share take Divisor before it is replaced below, so accumulatedCount adds
        // Quotient to the old Divisor.
        Extra = Divisor;
        Share = Divisor;
        divisorAmount = limitAmount * limitAmount;
        accumulatedCount = Quotient + Share;
        Divisor = Position * repeatCount;
        // Both operands are the same flag, so isActive ends false; the isReady check below does
        // the same to isReady.
        if (isActive || isActive)
        {
            isActive = !isActive;
        }
        BaseCount = BaseCount - Offset;
        totalCount = 14090;
        Share = 26481;
        Extra = 85141;
        scaleValue = scratchValue * offsetValue;
        if (isReady || isReady)
        {
            isReady = !isReady;
        }
        WeightValue = offsetValue / weightValue;
    }

    public void Step19()
    {
        // FormatText is a concatenation and so non-null, and it serves as the format for
        // captionText. With titleText "{0}!" and an empty suffixText, captionText "x" becomes
        // "x!".
        FormatText = titleText + suffixText;
        Remainder = Limit - Total;
        scaleValue = 8170f;
        offsetValue = 9878f;
        scratchValue = 7995f;
        deltaAmount = divisorAmount + sourceAmount;
        // Share uses this new Position, so Iterations = (Limit - Total) * (Tally + Accumulator +
        // Divisor).
        Position = Accumulator + Divisor;
        captionText = string.Format(FormatText, captionText);
        Share = Tally + Position;
        totalAmount = totalAmount * divisorAmount;
        Iterations = Remainder * Share;
        formatText = string.Format(formatText, PrefixText);
    }

    public void Step20()
    {
        if (isEnabled || IsActive)
        {
            IsActive = !IsActive;
        }
        // Limit sets the loop count for Step15.
        Limit = stepCount + baseCount;
        labelText = PrefixText;
        captionText = PrefixText;
        isVisible = isVisible && isActive;
        CaptionText = suffixText + LabelText;
        if (IsActive || isVisible)
        {
            isVisible = !isVisible;
        }
        Aggregate = Iterations + totalCount;
        titleText = captionText + suffixText;
        // LoopCount sets the loop count for Step04.
        LoopCount = BaseCount * Factor;
        if (isEnabled && isReady)
        {
            isEnabled = !isEnabled;
        }
    }

    public void Step21()
    {
        limitAmount = deltaAmount;
        deltaAmount = deltaAmount;
        labelText = labelText + LabelText;
        limitAmount = sourceAmount / divisorAmount;
        suffixText = titleText + labelText;
        // This gives 1 for a finite non-zero deltaAmount and NaN for 0 or infinity.
        deltaAmount = deltaAmount / deltaAmount;
        if (IsActive && isActive)
        {
            isActive = !isActive;
        }
        // suffixText comes from a concatenation, so it is non-null as a format. The formatted
        // result then serves again as the format for PrefixText.
        suffixText = string.Format(suffixText, prefixText);
        // isToggled always ends false.
        if (isToggled || isToggled)
        {
            isToggled = !isToggled;
        }
        PrefixText = string.Format(suffixText, prefixText);
        baseValue = weightValue / offsetValue;
    }

    public void Step22()
    {
        totalAmount = divisorAmount;
        deltaAmount = divisorAmount;
        // Product reads Aggregate before it is set to Difference below.
        Product = Offset * Aggregate;
        totalCount = Difference;
        Aggregate = Difference;
        accumulatedCount = baseCount;
        Factor = baseCount;
        FormatText = string.Format(prefixText ?? string.Empty, titleText);
        totalAmount = divisorAmount + sourceAmount;
        // By now Aggregate is Difference and BaseCount is baseCount, so Offset = Difference +
        // baseCount.
        Offset = Aggregate + BaseCount;
        if (isReady || isReady)
        {
            isReady = !isReady;
        }
        totalAmount = sourceAmount * divisorAmount;
        // isReady was just forced false, so isToggled becomes true whenever isActive is true.
        if (isActive)
        {
            isToggled = !isReady;
        }
    }

    public void Step23()
    {
        sourceAmount = totalAmount;
        totalAmount = totalAmount;
        deltaAmount = divisorAmount / divisorAmount;
        if (isToggled || isActive)
        {
            isActive = !isActive;
        }
        totalAmount = totalAmount * limitAmount;
        patternText = formatText + FormatText;
        if (isActive)
        {
            isActive = !isReady;
        }
        // isVisible always ends false.
        if (isVisible && isVisible)
        {
            isVisible = !isVisible;
        }
        baseValue = 7569f;
        ScaleValue = 1552f;
        baseValue = 5598f;
        // Traced with offsetValue 2: ScaleValue = 5598 / 2 = 2799, then offsetValue = 2 / 2799,
        // about 0.000715.
        ScaleValue = baseValue / offsetValue;
        offsetValue = offsetValue / ScaleValue;
    }

    public void Step24()
    {
        totalAmount = limitAmount / sourceAmount;
        limitAmount = limitAmount * divisorAmount;
        // With Ratio 2 and Position 5, Position becomes 6 then 7 and Counter grows by 13. A zero
        // or negative Ratio skips the loop.
        for (int i = 0; i < Ratio; i++)
        {
            Position++;
            Counter += Position;
        }
        isVisible = isActive && isEnabled;
        Difference = Factor - Difference;
        LabelText = suffixText;
        titleText = suffixText;
        weightValue = WeightValue / scaleValue;
        LabelText = captionText;
        patternText = captionText;
        // isVisible can be true only if isActive is, so this simply repeats isVisible.
        isActive = isVisible && IsActive;
        sourceAmount = divisorAmount - totalAmount;
    }

    public void Step25()
    {
        Total = Ratio - accumulatedCount;
        weightValue = weightValue;
        ScaleValue = weightValue;
        CaptionText = suffixText;
        messageText = suffixText;
        if (isEnabled || isActive)
        {
            isActive = !isActive;
        }
        titleText = LabelText + LabelText;
        // scaleValue already equals weightValue from ScaleValue above. offsetValue is therefore
        // weightValue squared, and scaleValue becomes weightValue plus its square.
        offsetValue = scaleValue * scaleValue;
        scratchValue = offsetValue + WeightValue;
        scaleValue = ScaleValue + offsetValue;
        // BaseCount and baseCount are one field, so 50272 is what remains.
        BaseCount = 91364;
        Tally = 83310;
        baseCount = 50272;
        scratchValue = scratchValue / scratchValue;
    }

    public void Step26()
    {
        // Increment and Position are read here before the loops below change Position.
        repeatCount = baseCount + Increment;
        formatText = captionText + suffixText;
        Increment = Increment - Position;
        baseValue = weightValue + WeightValue;
        // end captures Aggregate once because the body increments Aggregate. With Aggregate 2 and
        // Position 0, Aggregate goes to 3, 4 and Position to 3, 7.
        for (int i = 0, end = Aggregate; i < end; i++)
        {
            Aggregate++;
            Position += Aggregate;
        }
        LabelText = string.Format(labelText ?? string.Empty, formatText);
        // Share and Iterations set how many times the next two loops run; each loop adds a growing
        // int to its total.
        for (int j = 0; j < Share; j++)
        {
            Quotient++;
            totalCount += Quotient;
        }
        for (int k = 0; k < Iterations; k++)
        {
            stepCount++;
            runningCount += stepCount;
        }
        if (isVisible || IsActive)
        {
            IsActive = !IsActive;
        }
        // Only 2713 remains in weightValue.
        WeightValue = 3819f;
        WeightValue = 2713f;
        offsetValue = 6813f;
    }

    public void Step27()
    {
        formatText = labelText + suffixText;
        sourceAmount = totalAmount;
        deltaAmount = totalAmount;
        weightValue = baseValue;
        WeightValue = baseValue;
        FormatText = string.Format(titleText ?? string.Empty, messageText);
        ScaleValue = 5586f;
        WeightValue = 3353f;
        // weightValue ends at 9353 and scaleValue at 5586.
        WeightValue = 9353f;
        // isVisible implies isToggled, so isActive ends equal to isToggled. isReady stays true
        // only if it and isVisible were both true.
        isVisible = isToggled && isEnabled;
        isActive = isToggled || isVisible;
        isReady = isReady && isVisible;
        Total = Total;
        Total = Total;
        // Total and totalCount both end as Aggregate.
        Total = Aggregate;
        totalCount = Aggregate;
    }

    public void Step28()
    {
        WeightValue = weightValue + scaleValue;
        // This is an int product with no overflow check.
        BaseCount = Limit * sourceCount;
        titleText = formatText;
        titleText = formatText;
        deltaAmount = divisorAmount / deltaAmount;
        LabelText = string.Format(messageText ?? string.Empty, messageText);
        captionText = messageText + messageText;
        formatText = patternText;
        labelText = patternText;
        // labelText and formatText end as prefixText, replacing the patternText copies just above.
        LabelText = prefixText;
        formatText = prefixText;
        // This replaces the quotient above; with divisorAmount 3 and totalAmount 2 it is 6.
        deltaAmount = divisorAmount * totalAmount;
        PrefixText = prefixText;
        prefixText = prefixText;
    }

    public void Step29()
    {
        scratchValue = scaleValue + baseValue;
        // labelText comes from string.Format, so it is non-null when it serves as the format for
        // FormatText.
        labelText = string.Format(captionText ?? string.Empty, patternText);
        ScaleValue = baseValue / baseValue;
        // isEnabled always ends false.
        if (isEnabled || isEnabled)
        {
            isEnabled = !isEnabled;
        }
        sourceAmount = divisorAmount;
        limitAmount = divisorAmount;
        FormatText = string.Format(labelText, CaptionText);
        labelText = captionText;
        captionText = captionText;
        // The final constants are limitAmount 9211, sourceAmount 2740 and deltaAmount 8774.
        limitAmount = 9211d;
        sourceAmount = 2740d;
        deltaAmount = 8774d;
        scaleValue = weightValue + offsetValue;
        if (isVisible && isReady)
        {
            IsActive = !IsActive;
        }
    }

    public void Step30()
    {
        // Both sides are the same field, so weightValue becomes 0 for finite values and NaN
        // otherwise.
        WeightValue = weightValue - WeightValue;
        // isEnabled is read here before the next check forces it false.
        if (IsActive && isEnabled)
        {
            isReady = !isReady;
        }
        if (isEnabled || isEnabled)
        {
            isEnabled = !isEnabled;
        }
        labelText = LabelText + messageText;
        messageText = messageText + PrefixText;
        Quotient = totalCount * accumulatedCount;
        // messageText and formatText end as prefixText, replacing the concatenation above.
        messageText = prefixText;
        formatText = prefixText;
        // Total and Accumulator both take Sum.
        Total = Sum;
        Accumulator = Sum;
        if (isActive && isToggled)
        {
            isActive = !isActive;
        }
        totalAmount = sourceAmount;
        deltaAmount = sourceAmount;
    }
}
