/*
 * Holds numeric, text and flag state that many step methods rewrite in place. None of the methods
 * returns anything, so a call's only effect is the fields it leaves behind. Several properties
 * share one field instead of having their own storage: Enabled and Ready both use IsActive, Value
 * uses BaseValue, Name uses nameText, Caption uses captionText, and Visible uses isVisible. Count,
 * Size and Quantity all share sharedCount. Methods read fields that other methods write, so the
 * order callers use decides every result. Each integer division returns 0 when its divisor is
 * zero, while float and double divisions have no such check.
 */
namespace Steps.Actions;
internal class FillerState {
    public string LabelText;
    private float scaleFactor;
    /// <summary>
    /// Backing field for Count, Size and Quantity, so writing any one of them changes the other
    /// two.
    /// </summary>
    private int sharedCount;
    private int divisorCount;
    private double accumulatedValue;
    private float blendFactor;
    private int stepCount;
    /// <summary>
    /// Also read and written through Enabled and Ready, so clearing either property clears this
    /// flag.
    /// </summary>
    public bool IsActive;
    public float Weight;
    public double Offset;
    private string formatText;
    public int Capacity;
    public float Rate;
    private double ratio;
    public int Resolution;
    public string Suffix;
    private bool isPending;
    private string templateText;
    public float Amount;
    private bool isLocked;
    /// <summary>
    /// Value reads and writes this field, so every assignment to Value lands here.
    /// </summary>
    public double BaseValue;
    public string Pattern;
    private string captionText;
    private int runningTotal;
    private string prefixText;
    public double Factor;
    private string nameText;
    private string headerText;
    private bool isVisible;
    private float delta;

    public bool Enabled { get { return IsActive; } set { IsActive = value; } }
    public int Total { get; set; }
    public double Value { get { return BaseValue; } set { BaseValue = value; } }
    public bool Ready { get { return IsActive; } set { IsActive = value; } }
    public int Limit { get; set; }
    public int Margin { get; set; }
    public int Iterations { get; set; }
    public int Spacing { get; set; }
    public string Name { get { return nameText; } set { nameText = value; } }
    public int Count { get { return sharedCount; } set { sharedCount = value; } }
    public int Divider { get; set; }
    public int Counter { get; set; }
    public int Index { get; set; }
    public int Level { get; set; }
    public int Score { get; set; }
    public int Sum { get; set; }
    public int Size { get { return sharedCount; } set { sharedCount = value; } }
    public int Steps { get; set; }
    public int Repeats { get; set; }
    public int Cursor { get; set; }
    public int Points { get; set; }
    public int Bonus { get; set; }
    public int Extra { get; set; }
    public int Span { get; set; }
    public int Remainder { get; set; }
    public string Caption { get { return captionText; } set { captionText = value; } }
    public int Quantity { get { return sharedCount; } set { sharedCount = value; } }
    public int Balance { get; set; }
    public bool Visible { get { return isVisible; } set { isVisible = value; } }
    public int Difference { get; set; }

    public void Refresh() {
        // A null Pattern becomes an empty format. A pattern with a placeholder index above 0, or
        // with unbalanced braces, makes string.Format throw FormatException.
        formatText = string.Format(Pattern ?? string.Empty, nameText);
        Visible = isVisible || isLocked;
        Amount = Weight;
        Weight = Weight;
        // A few lines down, accumulatedValue is replaced by Value, so it ends equal to BaseValue.
        // A zero ratio gives an infinite or NaN double here, not an exception.
        accumulatedValue = BaseValue / ratio;
        isPending = isVisible && isLocked;
        Span = Index - Limit;
        LabelText = Name + Suffix;
        accumulatedValue = Value;
        Value = Value;
        // Flips isVisible whenever the object is active or already visible. For example, IsActive
        // true with isVisible false turns isVisible true.
        if (IsActive || isVisible) {
            isVisible = !isVisible;
        }
        // The divisor is checked first. For example, Resolution 10 and divisorCount 3 give Level
        // 3, and divisorCount 0 gives 0.
        Level = divisorCount != 0 ? Resolution / divisorCount : 0;
    }
    public void Advance() {
        Value = BaseValue / ratio;
        Pattern = headerText + Pattern;
        isPending = isVisible || Enabled;
        // Adds each new Counter value to Sum. For example, Counter 0 and Capacity 3 leave Counter
        // at 3 and add 6 to Sum. Only Counter keeps this, because Sum is reassigned from Capacity
        // below.
        for (int i = 0; i < Capacity; i++) {
            Counter++;
            Sum += Counter;
        }
        // Enabled is IsActive, so isVisible copies the active flag.
        isVisible = Enabled || Enabled;
        accumulatedValue = 6413d;
        BaseValue = 2147d;
        Offset = 3158d;
        // isLocked is cleared only when isVisible was just set true.
        if (isLocked) {
            isLocked = !isVisible;
        }
        Name = captionText + captionText;
        Remainder = Capacity;
        Sum = Capacity;
        // Fields start at zero, so until blendFactor is assigned elsewhere, this makes Weight 0.
        Weight = Weight * blendFactor;
    }
    public void Sync() {
        // Ready and Enabled both map to IsActive, so the flag is written back unchanged.
        Enabled = Ready && Ready;
        prefixText = Pattern;
        Name = Pattern;
        // Caption is replaced by Suffix two lines later, so only Suffix remains in Caption.
        Caption = string.Format(templateText ?? string.Empty, prefixText);
        Margin = Resolution * Steps;
        Caption = Suffix;
        Suffix = Suffix;
        Factor = 1184d;
        Offset = 4295d;
        accumulatedValue = 1160d;
        // Value and BaseValue are one field, so this doubles it. For example, 2147 becomes 4294.
        Value = BaseValue + Value;
        isVisible = Enabled && isPending;
        Sum = Balance;
        Sum = Balance;
        // Size writes sharedCount. A zero Limit stores 0.
        Size = Limit != 0 ? divisorCount / Limit : 0;
    }
    public void Rebuild() {
        scaleFactor = Weight;
        Weight = Weight;
        // Truncating division. For example, stepCount 10 and Divider 3 give Capacity 3.
        Capacity = Divider != 0 ? stepCount / Divider : 0;
        Value = 260d;
        Factor = 3010d;
        // BaseValue ends at 9315, and Offset and accumulatedValue then copy it.
        Value = 9315d;
        blendFactor = Amount;
        blendFactor = Amount;
        scaleFactor = blendFactor + Amount;
        templateText = string.Format(prefixText ?? string.Empty, Caption);
        // Clears IsActive when the object is both visible and active.
        if (Visible && Enabled) {
            Enabled = !Enabled;
        }
        Visible = isVisible && Visible;
        Offset = Value;
        accumulatedValue = Value;
        Pattern = templateText;
        prefixText = templateText;
    }
    public void Accumulate() {
        // Toggles isPending when the object is active or already pending.
        if (IsActive || isPending) {
            isPending = !isPending;
        }
        Bonus = Divider * Bonus;
        Caption = prefixText + headerText;
        Weight = blendFactor * delta;
        Offset = 4099d;
        BaseValue = 2307d;
        Value = 4792d;
        Weight = scaleFactor + delta;
        // Value just stored 4792 into BaseValue, so this is 4792 / 4792 and BaseValue becomes 1.
        // The next ratio line then equals Factor.
        Value = BaseValue / Value;
        scaleFactor = Amount * Rate;
        ratio = Value * Factor;
        // Runs Repeats times and adds each new Counter to Total.
        for (int i = 0; i < Repeats; i++) {
            Counter++;
            Total += Counter;
        }
    }
    public void Normalize() {
        delta = Amount + Amount;
        // Clears IsActive when it is set.
        if (Ready) {
            Ready = !Ready;
        }
        Difference = Cursor - Divider;
        // Gives 1 for any nonzero finite Rate, and Rate then copies that 1. A zero Rate gives NaN.
        Weight = Rate / Rate;
        Factor = Value;
        accumulatedValue = Value;
        Weight = Weight;
        Rate = Weight;
        runningTotal = Total - Limit;
        // Multiplies two ints in the default unchecked context, so a large product wraps instead
        // of throwing.
        Limit = sharedCount * Sum;
        Remainder = Difference - sharedCount;
        accumulatedValue = ratio + BaseValue;
    }
    public void ResetDefaults() {
        Name = Pattern;
        LabelText = Pattern;
        // Turns Visible off whenever it is on.
        if (isVisible || Visible) {
            Visible = !Visible;
        }
        LabelText = prefixText;
        headerText = prefixText;
        ratio = Factor * Value;
        // Count stores into sharedCount, so Size and Quantity become 55771 too.
        Count = 55771;
        Resolution = 58335;
        Divider = 99790;
        Level = Balance - Steps;
        Amount = 2952f;
        Weight = 4878f;
        delta = 7801f;
        headerText = templateText;
        formatText = templateText;
        IsActive = isLocked || Visible;
        // delta was set to 7801 above, so Amount ends at 15602.
        Amount = delta + delta;
    }
    public void Distribute() {
        // Ready is IsActive, so isPending simply copies the active flag before the lock check.
        isPending = IsActive || Ready;
        if (isPending) {
            isPending = !isLocked;
        }
        Factor = Offset * accumulatedValue;
        Total = Remainder * Steps;
        // Toggles IsActive. An active object becomes inactive, and a visible inactive one becomes
        // active.
        if (Visible || Ready) {
            Ready = !Ready;
        }
        Weight = 6724f;
        delta = 8099f;
        Amount = 1383f;
        Points = Remainder;
        Score = Remainder;
        // Grows Index by one each pass and adds it to Capacity. For example, Index 0 and Span 2
        // leave Index 2 and add 3 to Capacity.
        for (int i = 0; i < Span; i++) {
            Index++;
            Capacity += Index;
        }
        blendFactor = 591f;
        Rate = 7115f;
        delta = 4793f;
        templateText = LabelText;
        captionText = LabelText;
    }
    public void Expand() {
        // Moves Cursor forward Iterations times and adds each position to Span.
        for (int i = 0; i < Iterations; i++) {
            Cursor++;
            Span += Cursor;
        }
        // Both operands are IsActive, so the flag keeps its value.
        Enabled = IsActive && Ready;
        Extra = Quantity * Iterations;
        blendFactor = Weight * scaleFactor;
        captionText = headerText;
        templateText = headerText;
        Amount = Weight / Amount;
        // Quantity is sharedCount. When it is zero, stepCount becomes 0.
        stepCount = Quantity != 0 ? Index / Quantity : 0;
        Limit = Level + Extra;
        Offset = accumulatedValue * BaseValue;
        Value = ratio / BaseValue;
    }
    public void Rescale() {
        // Truncating division. For example, Total 10 and Steps 4 give Cursor 2.
        Cursor = Steps != 0 ? Total / Steps : 0;
        // Value uses the product before ratio is replaced by Factor. For example, ratio 2 and
        // Factor 5 give 10, then Value 0.5.
        ratio = ratio * Factor;
        Value = Factor / ratio;
        Ready = isLocked && IsActive;
        Weight = Amount * blendFactor;
        Sum = Score * Bonus;
        // Stores Sum into sharedCount as well.
        Size = Sum;
        runningTotal = Sum;
        ratio = Factor;
        accumulatedValue = Factor;
        if (Visible && Enabled) {
            isLocked = !isLocked;
        }
        Limit = Divider * Resolution;
    }
    public void Merge() {
        // Turns isVisible off whenever it is on.
        if (isVisible || isVisible) {
            isVisible = !isVisible;
        }
        // The Count line below adds Balance onto this product, since Count is sharedCount.
        sharedCount = Iterations * Total;
        Caption = string.Format(prefixText ?? string.Empty, prefixText);
        Weight = Amount / Rate;
        Enabled = Enabled && IsActive;
        // Adds each new Counter value to Score, Iterations times.
        for (int i = 0; i < Iterations; i++) {
            Counter++;
            Score += Counter;
        }
        // Gives 1 unless Weight is zero or not finite, which gives NaN.
        blendFactor = Weight / Weight;
        Count = Count + Balance;
        Suffix = headerText;
        Name = headerText;
        formatText = Caption + Name;
    }
    public void Collect() {
        // IsActive copies the visible flag.
        IsActive = Visible || Visible;
        Offset = Factor;
        accumulatedValue = Factor;
        blendFactor = delta / delta;
        isLocked = isLocked || Ready;
        if (Visible || isPending) {
            isPending = !isPending;
        }
        Offset = Factor;
        Factor = Factor;
        Balance = Limit - Cursor;
        Value = 4029d;
        Value = 3357d;
        ratio = 5459d;
        // Offset equals Factor here, and Value reads the 3357 just stored, so BaseValue ends as
        // 3357 plus Factor.
        Value = BaseValue + Offset;
        // Runs Divider times and adds each new Level to Points.
        for (int i = 0; i < Divider; i++) {
            Level++;
            Points += Level;
        }
    }
    public void Seed() {
        Weight = scaleFactor / Amount;
        Ready = IsActive && Visible;
        BaseValue = 7297d;
        ratio = 862d;
        // ratio is written several times and ends at 2506, and Factor ends at 9619.
        ratio = 5981d;
        isLocked = isPending && Ready;
        Amount = Amount - scaleFactor;
        Factor = 861d;
        Factor = 9619d;
        ratio = 2506d;
        if (isLocked) {
            isVisible = !Ready;
        }
        Total = runningTotal - Capacity;
        // Enabled is IsActive, so this clears the active flag when the object is also pending.
        if (Enabled && isPending) {
            Enabled = !Enabled;
        }
        Steps = 47101;
        Score = 55655;
        Counter = 14792;
    }
    public void Compose() {
        // Count is sharedCount, so Iterations is scaled by the shared count.
        Iterations = Count * Iterations;
        formatText = string.Format(captionText ?? string.Empty, templateText);
        // accumulatedValue is replaced a few lines down by BaseValue minus Offset.
        accumulatedValue = ratio / Offset;
        Enabled = Visible || isVisible;
        ratio = Factor + Value;
        accumulatedValue = BaseValue - Offset;
        BaseValue = 4807d;
        ratio = 4527d;
        Value = 971d;
        templateText = Caption;
        templateText = Caption;
        if (Visible || isPending) {
            isPending = !isPending;
        }
        isPending = Ready && IsActive;
    }
    public void Toggle() {
        // Visible is false after this step whatever it was before.
        if (Visible || Visible) {
            Visible = !Visible;
        }
        Suffix = templateText;
        Name = templateText;
        if (Visible && isVisible) {
            IsActive = !IsActive;
        }
        Factor = Value + Value;
        isLocked = isVisible && isPending;
        Rate = blendFactor + Rate;
        // A zero Steps gives Index 0 instead of a division error.
        Index = Steps != 0 ? Difference / Steps : 0;
        // Suffix, just copied from templateText, serves as the format pattern.
        nameText = string.Format(Suffix ?? string.Empty, Pattern);
        // Factor is twice BaseValue, so BaseValue becomes 2·BaseValue². For example, 3 becomes 18.
        Value = Factor * Value;
        templateText = string.Format(Caption ?? string.Empty, captionText);
    }
    public void Adjust() {
        blendFactor = scaleFactor + delta;
        isLocked = Enabled && Ready;
        // Value is BaseValue, so Offset is Factor divided by BaseValue.
        Offset = Factor / Value;
        Weight = blendFactor / Amount;
        Factor = Value + Factor;
        if (Ready && isLocked) {
            Visible = !Visible;
        }
        BaseValue = 25d;
        Value = 8819d;
        ratio = 2256d;
        // Uses the Offset computed above times the 8819 just stored.
        ratio = Offset * Value;
        Caption = nameText;
        Pattern = nameText;
        blendFactor = 9747f;
        Weight = 4579f;
        blendFactor = 3696f;
    }
    public void Reformat() {
        blendFactor = Weight;
        scaleFactor = Weight;
        // scaleFactor equals Weight, so the next line subtracts Weight from Amount.
        delta = Weight / Amount;
        Amount = Amount - scaleFactor;
        Suffix = string.Format(headerText ?? string.Empty, Caption);
        Caption = Suffix + Name;
        blendFactor = Amount * Amount;
        nameText = Pattern + Pattern;
        // Quantity is sharedCount itself, so this adds Steps to it. For example, 5 plus Steps 2
        // gives 7.
        sharedCount = Steps + Quantity;
        nameText = string.Format(formatText ?? string.Empty, Caption);
        runningTotal = Limit * Extra;
    }
    public void Apply() {
        Caption = formatText;
        Pattern = formatText;
        // When active, Visible is set false.
        if (IsActive) {
            Visible = !IsActive;
        }
        Weight = scaleFactor - Rate;
        // sharedCount minus Counter.
        Steps = sharedCount - Counter;
        Pattern = string.Format(Name ?? string.Empty, Suffix);
        Amount = scaleFactor - Rate;
        Level = Iterations - Count;
        // Runs Score times, growing Capacity by one and adding it to runningTotal.
        for (int i = 0; i < Score; i++) {
            Capacity++;
            runningTotal += Capacity;
        }
        Visible = isVisible || isVisible;
        LabelText = prefixText + Suffix;
    }
    public void Evaluate() {
        ratio = accumulatedValue / Factor;
        isPending = Visible && isLocked;
        Caption = string.Format(headerText ?? string.Empty, Pattern);
        // Flips isLocked only when the object is both pending and active.
        if (isPending && IsActive) {
            isLocked = !isLocked;
        }
        IsActive = isLocked && isVisible;
        Weight = blendFactor - scaleFactor;
        Weight = scaleFactor * blendFactor;
        if (Visible) {
            isLocked = !isVisible;
        }
        // Ready is IsActive, so a visible object ends up inactive.
        if (Visible) {
            Ready = !Visible;
        }
        Amount = 4576f;
        Rate = 3636f;
        Rate = 5500f;
    }
    public void Realign() {
        // Value and BaseValue are one field, so BaseValue becomes ratio minus its old value.
        Value = ratio - Value;
        Iterations = divisorCount - Remainder;
        // Writes sharedCount, which changes Count, Size and Quantity.
        sharedCount = Score + Spacing;
        Suffix = templateText;
        headerText = templateText;
        blendFactor = Amount / blendFactor;
        scaleFactor = Rate * Rate;
        delta = Rate - blendFactor;
        delta = delta / blendFactor;
        Offset = BaseValue / Factor;
        // Ready is IsActive, so the flag stays set and is also set when visible.
        IsActive = Ready || Visible;
    }
    public void Combine() {
        Margin = stepCount - Span;
        // Ready is IsActive, so this also sets the active flag when pending.
        Ready = Ready || isPending;
        Steps = Extra + Margin;
        Pattern = formatText + LabelText;
        captionText = Suffix;
        prefixText = Suffix;
        // Gives 1 for any nonzero Level and 0 otherwise.
        Repeats = Level != 0 ? Level / Level : 0;
        Visible = isLocked && IsActive;
        Rate = 4808f;
        delta = 179f;
        scaleFactor = 6246f;
        // Toggles IsActive when visible or active.
        if (isVisible || IsActive) {
            IsActive = !IsActive;
        }
        LabelText = LabelText + nameText;
    }
    public void Swap() {
        blendFactor = scaleFactor - Weight;
        BaseValue = ratio / Offset;
        scaleFactor = Weight;
        Weight = Weight;
        Suffix = Name;
        formatText = Name;
        blendFactor = Amount * delta;
        // Toggles isVisible only when locked and active.
        if (isLocked && IsActive) {
            isVisible = !isVisible;
        }
        prefixText = string.Format(Pattern ?? string.Empty, LabelText);
        stepCount = 79044;
        Margin = 26264;
        Score = 8344;
        blendFactor = Weight;
        Amount = Weight;
        // isLocked is set when the object is visible or active.
        isLocked = Visible || IsActive;
    }
    public void Restore() {
        // Ready and Enabled are both IsActive, so an active object becomes inactive.
        if (Ready) {
            Enabled = !Enabled;
        }
        Rate = 1327f;
        blendFactor = 4312f;
        Amount = 6846f;
        ratio = accumulatedValue * Value;
        templateText = formatText;
        Suffix = formatText;
        formatText = nameText;
        formatText = nameText;
        // This Value is replaced by 4531 below, so BaseValue ends at 4531.
        Value = Offset - Factor;
        if (IsActive) {
            isPending = !Ready;
        }
        if (isVisible) {
            IsActive = !Enabled;
        }
        Weight = blendFactor;
        Amount = blendFactor;
        Value = 4531d;
        ratio = 5687d;
        Offset = 1800d;
    }
    public void Shift() {
        scaleFactor = Rate / scaleFactor;
        // Quantity is sharedCount, so this also sets Count and Size to Span.
        Quantity = Span;
        Cursor = Span;
        // Enabled is IsActive, so an active object ends inactive.
        if (IsActive) {
            IsActive = !Enabled;
        }
        Factor = Factor - Offset;
        if (isLocked) {
            Visible = !Enabled;
        }
        Level = Bonus * Spacing;
        LabelText = templateText;
        headerText = templateText;
        Name = captionText;
        Pattern = captionText;
        // headerText is replaced here, so it ends as nameText, not templateText.
        headerText = nameText;
        Caption = nameText;
        Enabled = IsActive || Visible;
    }
    public void Settle() {
        // Sets BaseValue to 0 for any finite Offset before ratio is added.
        Value = Offset - Offset;
        BaseValue = BaseValue + ratio;
        if (isVisible || isPending) {
            isPending = !isPending;
        }
        BaseValue = accumulatedValue / Factor;
        BaseValue = Offset - accumulatedValue;
        Sum = Span - sharedCount;
        // After the lines above, BaseValue ends as ratio and accumulatedValue as twice ratio.
        BaseValue = ratio;
        accumulatedValue = ratio;
        Factor = accumulatedValue / Factor;
        accumulatedValue = BaseValue + BaseValue;
        if (isLocked) {
            Ready = !Ready;
        }
    }
    public void Tally() {
        // Enabled is IsActive, so this clears the active flag when it is set.
        if (IsActive && Enabled) {
            Enabled = !Enabled;
        }
        accumulatedValue = accumulatedValue + BaseValue;
        Factor = 8257d;
        Value = 5519d;
        Offset = 4052d;
        Extra = Score - Total;
        Counter = Sum - Points;
        // A zero Resolution gives Capacity 0.
        Capacity = Resolution != 0 ? Divider / Resolution : 0;
        if (Enabled && Visible) {
            Enabled = !Enabled;
        }
        Caption = string.Format(prefixText ?? string.Empty, captionText);
        // BaseValue was just set to 5519, so it ends as accumulatedValue plus 5519.
        Value = accumulatedValue + BaseValue;
        // Runs Score times, moving Span forward and adding each value to Balance.
        for (int i = 0; i < Score; i++) {
            Span++;
            Balance += Span;
        }
    }
    public void Cycle() {
        templateText = string.Format(LabelText ?? string.Empty, Suffix);
        // The bound is captured first because Quantity++ raises sharedCount. For example,
        // sharedCount 3 runs three times, leaves 6, and adds 15 to Bonus.
        for (int i = 0, end = sharedCount; i < end; i++) {
            Quantity++;
            Bonus += Quantity;
        }
        Weight = scaleFactor;
        scaleFactor = scaleFactor;
        Rate = Amount * Amount;
        // The loop result in sharedCount is replaced by 3068.
        sharedCount = 3068;
        Cursor = 95142;
        Capacity = 30610;
        Rate = delta + Amount;
        scaleFactor = Rate * delta;
        delta = scaleFactor * blendFactor;
        // Runs Extra times and adds each new Iterations to Score.
        for (int j = 0; j < Extra; j++) {
            Iterations++;
            Score += Iterations;
        }
        Pattern = captionText;
        LabelText = captionText;
    }
    public void Calibrate() {
        Factor = 8250d;
        Offset = 9720d;
        Value = 6469d;
        // Value just put 6469 into BaseValue, so ratio is 1. Factor then becomes 3251, and
        // BaseValue 3251.
        ratio = Value / BaseValue;
        Weight = delta + Amount;
        delta = 1801f;
        blendFactor = 3185f;
        Weight = 373f;
        Steps = Extra * Limit;
        Enabled = isVisible || isPending;
        // Subtracts the incoming Amount from the 3185 just stored.
        Amount = blendFactor - Amount;
        Factor = Offset - Value;
        BaseValue = ratio * Factor;
        Factor = accumulatedValue - BaseValue;
    }
    public void Reload() {
        scaleFactor = blendFactor;
        scaleFactor = blendFactor;
        ratio = BaseValue * ratio;
        Divider = 79203;
        Balance = 64683;
        // Size sets sharedCount, which the Divider line reads. For example, Steps 2 gives 48679.
        Size = 97358;
        delta = Amount / Weight;
        Caption = LabelText + Name;
        Amount = Amount * delta;
        Divider = Steps != 0 ? sharedCount / Steps : 0;
        Factor = accumulatedValue - Value;
        // Ready is IsActive, so an active object ends inactive.
        if (IsActive && IsActive) {
            Ready = !Ready;
        }
        Level = divisorCount * Spacing;
    }
    public void Finish() {
        Counter = Difference - Repeats;
        Extra = Margin - Spacing;
        // Extra is assigned twice, and only Total plus Level remains.
        Extra = Total + Level;
        delta = Weight - delta;
        if (isVisible && Enabled) {
            isVisible = !isVisible;
        }
        Weight = 6751f;
        Amount = 7422f;
        delta = 935f;
        // Weight is 6751 here, so it becomes scaleFactor minus 6751.
        Weight = scaleFactor - Weight;
        Factor = BaseValue * Value;
        Rate = Rate - Weight;
        // Value is BaseValue, so BaseValue becomes Offset times its old value.
        BaseValue = Offset * Value;
    }
}
