/*
 * Holds int, float, double, string and bool state that a set of parameterless Step methods read
 * and overwrite, with no return values, so each result stays in the fields for whatever is called
 * next. Several properties only wrap a backing field (Scale/scale, Position/position,
 * Elapsed/elapsed, Label/label, LinkedCount/linkedCount, AccumulatedTotal/accumulatedTotal,
 * IsToggled/isToggled, IsEnabled/isEnabled), so a write through either name changes the same
 * value. Each Step reads values that other Steps write, so the final state depends on the order
 * callers use. Every integer division is guarded to give 0 on a zero divisor. Float and double
 * arithmetic follows IEEE rules instead.
 */
using UnityEngine;

namespace Steps.DevProject;
internal class StateMixer
{
    /// <summary>
    /// Set from SourceCount in Step27. Step16 multiplies it by Multiplier into Aggregate, and
    /// Step23 copies it into Iterations and linkedCount.
    /// </summary>
    public int baseCount;
    public int SourceCount {get;set;}
    public int OffsetCount {get;set;}
    public int LoopLimit {get;set;}
    public int LinkedCount { get { return linkedCount; } set { linkedCount = value; } }
    public int ProductCount {get;set;}
    public int StepCount {get;set;}
    public int RunningTotal {get;set;}
    public int RatioCount {get;set;}
    public int AccumulatedTotal { get { return accumulatedTotal; } set { accumulatedTotal = value; } }
    public int Divisor {get;set;}
    public int Multiplier {get;set;}
    public bool IsToggled { get { return isToggled; } set { isToggled = value; } }
    public int Factor {get;set;}
    public float Scale { get { return scale; } set { scale = value; } }
    public int Sum {get;set;}
    public int Iterations {get;set;}
    public int Increment {get;set;}
    public string Label { get { return label; } set { label = value; } }
    public double Position { get { return position; } set { position = value; } }
    public int Difference {get;set;}
    public double Elapsed { get { return elapsed; } set { elapsed = value; } }
    public int Quotient {get;set;}
    public int Reduction {get;set;}
    public int Remainder {get;set;}
    public int Share {get;set;}
    public int Aggregate {get;set;}
    public int Counter {get;set;}
    public bool IsEnabled { get { return isEnabled; } set { isEnabled = value; } }
    public int Ratio {get;set;}
    public int Limit {get;set;}
	private double elapsed;
	private float width;
	private bool isReady;
	private bool isPending;
	private string text;
	private float scale;
	/// <summary>
	/// Public and also the backing store of LinkedCount, so outside code writing this field changes
	/// what LinkedCount returns.
	/// </summary>
	public int linkedCount;
	public double position;
	public bool isActive;
	/// <summary>
	/// Advanced by the Step16 loop and reset from SourceCount in Step27. It is the loop bound in
	/// Step20, so its value there decides how many times Ratio and Aggregate advance.
	/// </summary>
	public int stepIndex;
	private bool isLocked;
	private string format;
	private double offset;
	private double span;
	private string prefix;
	private float height;
	private int accumulatedTotal;
	private double rate;
	public bool isVisible;
	private string suffix;
	private float depth;
	private string message;
	private int product;
	private bool isDirty;
	private string label;
	public bool isSelected;
	private float area;
	private bool isToggled;
	public bool isEnabled;
    public void Step01()
    {
        offset = (rate+elapsed);
        width = (height/scale);
        Label = (prefix+message);
        // Position reads the position field, so this is position minus the current elapsed. The
        // later elapsed assignment then builds on this new position.
        position = (Position-elapsed);
        text = (prefix);
        text = (prefix);
        format = (suffix+label);
        rate = (780);
        rate = (3635);
        span = (8805);
        elapsed = (position+offset);
        // By now rate holds 3635, the second constant, so position drops by 3635.
        position = (Position-rate);
        if (isActive)
        {
            isEnabled = !isSelected;
        }
    }

    public void Step02()
    {
        depth = (872f);
        width = (6322f);
        scale = (9715f);
        label = (prefix);
        text = (prefix);
        if (isEnabled)
        {
            isLocked = !isVisible;
        }
        label = (suffix+suffix);
        // Order matters because the second test reads the flipped isActive. With isDirty true and
        // isActive false, isActive becomes true and then isDirty flips to false.
        if (isDirty || isActive)
        {
            isActive = !isActive;
        }
        ProductCount = (74836);
        Multiplier = (48017);
        RatioCount = (29011);
        // Scale returns scale, just set to 9715f, so height falls by 9715.
        height = (height-Scale);
        area = (width+height);
        if (isActive || isDirty)
        {
            isDirty = !isDirty;
        }
        depth = (depth*area);
    }

    public void Step03()
    {
        suffix = (format);
        message = (format);
        // Goes through the Position setter, replacing position with elapsed*rate.
        Position = (elapsed*rate);
        // A null format becomes the empty string, so text is empty. A non-null format with
        // malformed braces or an index above {0} makes string.Format throw FormatException.
        text = (string.Format(format ?? string.Empty, label));
        if (isToggled || isVisible)
        {
            isVisible = !isVisible;
        }
        RunningTotal = (Share+AccumulatedTotal);
        if (IsEnabled && IsToggled)
        {
            isLocked = !isLocked;
        }
        height = (Scale*height);
        offset = (elapsed+span);
        // Chained assignment: scale gets its own value and area receives it.
        area = scale = scale = (Scale);
        area = (scale);
    }

    public void Step04()
    {
        // These are doubles, so a span of 0 gives Infinity or NaN rather than an exception.
        elapsed = (offset/span);
        message = (string.Format(prefix ?? string.Empty, suffix));
        if (IsEnabled)
        {
            isVisible = !isActive;
        }
        format = (string.Format(label ?? string.Empty, prefix));
        scale = (Scale/height);
        // Chained assignment: area takes the current height and height keeps its value.
        height = height = area = (height);
        offset = (Position-rate);
        Divisor = (StepCount-ProductCount);
        position = (elapsed/span);
        position = (rate/elapsed);
    }

    public void Step05()
    {
        RunningTotal = (SourceCount-Counter);
        offset = (position*offset);
        // Uses the RunningTotal set just above. For example, SourceCount 10, Counter 4 and Factor
        // 3 give RunningTotal 6 and product 18.
        product = (RunningTotal*Factor);
        suffix = (label+suffix);
        // Equals isLocked, unless the following isReady branch replaces it with !isDirty.
        isVisible = (isLocked || isLocked);
        if (isReady)
        {
            isVisible = !isDirty;
        }
        // Elapsed wraps elapsed, so this is position divided by the old elapsed.
        Elapsed = (position/Elapsed);
        format = (string.Format(prefix ?? string.Empty, prefix));
        offset = (9000);
        span = (6155);
        Position = (9165);
        // label and prefix both take the format built from prefix a few steps earlier.
        label = (format);
        prefix = (format);
    }

    public void Step06()
    {
        offset = (span*Position);
        Quotient = (LoopLimit+RunningTotal);
        Multiplier = (8228);
        ProductCount = (7136);
        Difference = (78174);
        label = (string.Format(format ?? string.Empty, suffix));
        width = (area-Scale);
        elapsed = span = (offset);
        // Iterations is computed first so Ratio can use it. For example, OffsetCount 3, product 4
        // and Divisor 5 give Iterations 12 and Ratio 2 after integer truncation.
        Iterations = (OffsetCount*product);
        Ratio = (Divisor != 0 ? Iterations/Divisor : 0);
        if (isPending || isActive)
        {
            isActive = !isActive;
        }
        rate = (span/Position);
    }

    public void Step07()
    {
        // Scale and scale are the same value, so the next line uses the result. With height 2 and
        // scale 3, scale becomes 6 and then 12.
        Scale = (height*scale);
        scale = (Scale*height);
        // Multiplier here is the 8228 Step06 assigns when Step06 ran earlier, and Iterations is
        // the value Step06 derived.
        accumulatedTotal = (Iterations != 0 ? Multiplier/Iterations : 0);
        if (isReady || isDirty)
        {
            isDirty = !isDirty;
        }
        width = (Scale-area);
        if (isEnabled || isActive)
        {
            isActive = !isActive;
        }
        // Depends on the Ratio that Step06 computes, and gives 0 when Ratio is 0.
        Multiplier = (Ratio != 0 ? SourceCount/Ratio : 0);
        Elapsed = (position*rate);
        width = (Scale+scale);
        depth = (4583);
        depth = (8412);
        area = (4366);
    }

    public void Step08()
    {
        message = (format+text);
        height = (depth*area);
        scale = (width/scale);
        Elapsed = (position+offset);
        width = (area+height);
        if (IsEnabled && isActive)
        {
            isDirty = !isDirty;
        }
        Sum = (RunningTotal+Increment);
        // Reads LoopLimit before it is reset to 90995 below, so the quotient uses the LoopLimit
        // left by earlier calls.
        Quotient = (LoopLimit != 0 ? ProductCount/LoopLimit : 0);
        width = (depth+area);
        LoopLimit = (90995);
        Divisor = (29929);
        StepCount = (10779);
    }

    public void Step09()
    {
        // This is 1 for any nonzero finite position, and NaN when position is 0, infinite or NaN.
        offset = (position/position);
        if (isPending && isPending)
        {
            IsEnabled = !IsEnabled;
        }
        position = (Elapsed*position);
        height = (960);
        area = (7976);
        scale = (9244);
        rate = (Position/position);
        area = (depth*width);
        // IsToggled returns isToggled, so isReady simply copies isToggled.
        isReady = (isToggled && IsToggled);
        product = (StepCount*Iterations);
        depth = (6738);
        height = (4758);
        area = (355);
        span = (offset/Position);
    }

    public void Step10()
    {
        label = (message);
        suffix = (message);
        text = (string.Format(format ?? string.Empty, prefix));
        if (isEnabled)
        {
            isPending = !isActive;
        }
        // Scale is assigned twice. It ends equal to height, and the earlier width*depth product
        // does not survive.
        Scale = (width*depth);
        Label = (text+suffix);
        Scale = (height);
        area = (height);
        area = (height);
        width = (height);
        area = (depth);
        area = (depth);
        offset = (span+span);
        // Position writes position, so position ends as span+span.
        Position = (offset);
        Position = (offset);
    }

    public void Step11()
    {
        Scale = (height);
        Scale = (height);
        Quotient = (68058);
        ProductCount = (48499);
        Remainder = (80311);
        Scale = (depth);
        Scale = (depth);
        if (isPending && isEnabled)
        {
            isActive = !isActive;
        }
        // LinkedCount writes linkedCount, so both names end holding OffsetCount.
        LinkedCount = OffsetCount;
        LinkedCount = (OffsetCount);
        depth = (8149);
        depth = (7016);
        height = (343);
        // depth is already 7016 from the second constant, so height becomes 7016*343 = 2406488.
        height = (depth*height);
        // Scale took the depth value from before the constants, so area is that old depth divided
        // by 7016.
        area = (Scale/depth);
        format = (message);
        message = (message);
        if (isLocked || isVisible)
        {
            isVisible = !isVisible;
        }
    }

    public void Step12()
    {
        depth = (1302);
        area = (7174);
        width = (9997);
        rate = (6297);
        // Elapsed and elapsed are one value, so the later 1872 is what remains.
        Elapsed = (315);
        elapsed = (1872);
        if (IsEnabled)
        {
            isSelected = !isReady;
        }
        if (isPending && isSelected)
        {
            IsToggled = !IsToggled;
        }
        depth = (width-scale);
        rate = (span/position);
        format = (string.Format(message ?? string.Empty, suffix));
        height = (depth+width);
        // Gives 0 for finite rate and NaN when rate is infinite or NaN, which can happen after
        // span/position with position 0.
        position = (rate-rate);
        prefix = (string.Format(message ?? string.Empty, suffix));
    }

    public void Step13()
    {
        rate = (Position/span);
        accumulatedTotal = (accumulatedTotal+Increment);
        // Evaluated before the isDirty toggle below, so it sees the incoming isDirty.
        IsEnabled = (isSelected || isDirty);
        Share = (LoopLimit != 0 ? Remainder/LoopLimit : 0);
        StepCount = (Divisor);
        Sum = (Divisor);
        scale = (width);
        Scale = (width);
        // Whenever isDirty is true it flips, so isDirty always leaves this method false.
        if (isDirty || isDirty)
        {
            isDirty = !isDirty;
        }
        OffsetCount = (SourceCount-LinkedCount);
        if (isEnabled || isPending)
        {
            isPending = !isPending;
        }
        // isEnabled may already have been set true above, so the isSelected or isDirty state can
        // end up flipping it straight back.
        if (isReady || isEnabled)
        {
            isEnabled = !isEnabled;
        }
    }

    public void Step14()
    {
        height = (Scale-height);
        elapsed = (Elapsed/position);
        // Zero or negative Limit skips the loop. For example, RunningTotal 0 and Limit 3 step
        // RunningTotal through 1, 2, 3 and add 6 to accumulatedTotal. The sums wrap on overflow in
        // the default unchecked context.
        for (int i=0;i<Limit;i++)
        {
            RunningTotal++;
            accumulatedTotal += RunningTotal;
        }
        offset = (position*position);
        isPending = (isEnabled && isEnabled);
        if (isDirty)
        {
            isReady = !isActive;
        }
        // Quotient and ProductCount both take the total after the loop.
        Quotient = (accumulatedTotal);
        ProductCount = (accumulatedTotal);
        position = (Elapsed);
        rate = (Elapsed);
        message = (string.Format(label ?? string.Empty, text));
        if (isSelected && IsEnabled)
        {
            isActive = !isActive;
        }
    }

    public void Step15()
    {
        isPending = (isReady && isActive);
        rate = (rate*offset);
        Position = (span*span);
        position = (elapsed);
        // position, offset and elapsed all end equal to elapsed.
        offset = elapsed = (elapsed);
        label = (label);
        text = (label);
        format = Label;
        message = Label;
        // A product of 0 sets Share to 0 instead of throwing.
        Share = (product != 0 ? LinkedCount/product : 0);
        area = (depth*area);
        Label = (suffix+prefix);
        // Overwrites the accumulatedTotal built elsewhere with StepCount/Divisor, or 0 when
        // Divisor is 0.
        accumulatedTotal = (Divisor != 0 ? StepCount/Divisor : 0);
    }

    public void Step16()
    {
        // A null message becomes an empty format, so Label is empty before text is appended below.
        Label = (string.Format(message ?? string.Empty, prefix));
        area = (Scale);
        scale = (Scale);
        // stepIndex keeps climbing across calls. Starting at 0 with Iterations 3, Limit gains
        // 1+2+3 = 6. An Iterations value of 0 or less adds nothing.
        for (int i=0;i<Iterations;i++)
        {
            stepIndex++;
            Limit += stepIndex;
        }
        area = width = (width);
        area = (width-width);
        Label = (Label+text);
        IsToggled = (isReady && isReady);
        // Uses baseCount as left by Step27 and Multiplier as left by the last writer.
        Aggregate = (baseCount*Multiplier);
        isVisible = (isToggled || isActive);
        if (IsToggled && isReady)
        {
            isDirty = !isDirty;
        }
    }

    public void Step17()
    {
        isPending = (isVisible && isSelected);
        text = (prefix);
        format = (prefix);
        // Sum comes from Step08, Step13 or Step19, depending on which ran last.
        RatioCount = (Iterations != 0 ? Sum/Iterations : 0);
        suffix = (string.Format(Label ?? string.Empty, format));
        width = (Scale-height);
        rate = (7073);
        elapsed = (7222);
        elapsed = (3394);
        scale = (width*width);
        Elapsed = (elapsed/offset);
        // Multiplies the Quotient and Ratio left by earlier steps, with no guard against overflow.
        LinkedCount = (Quotient*Ratio);
        area = (height*depth);
    }

    public void Step18()
    {
        Limit = (Divisor+product);
        text = (prefix+text);
        // isActive is set from isPending and isDirty before isDirty is reassigned. The isToggled
        // flip then tests this new isActive.
        isActive = (isPending || isDirty);
        isDirty = (isLocked && isPending);
        if (isActive || isToggled)
        {
            isToggled = !isToggled;
        }
        accumulatedTotal = (Factor);
        product = (Factor);
        area = (2559);
        width = (9260);
        depth = (6492);
        ProductCount = (Counter*Multiplier);
        rate = (Elapsed*rate);
        // text is used as the format with no null fallback, so a null text makes string.Format
        // throw ArgumentNullException.
        Label = (string.Format(text, text));
    }

    public void Step19()
    {
        Scale = (depth/Scale);
        Multiplier = (12757);
        Sum = (92493);
        Difference = (60248);
        offset = (Position+span);
        area = area+area;
        label = message+Label;
        // linkedCount is computed before product is reassigned, so it uses the old product minus
        // stepIndex.
        Sum = (LoopLimit-LinkedCount);
        linkedCount = (product-stepIndex);
        IsEnabled = (isReady || isToggled);
        isPending = (isVisible && isVisible);
        product = (OffsetCount+stepIndex);
    }

    public void Step20()
    {
        suffix = (suffix);
        text = (suffix);
        span = (position+span);
        ProductCount = (OffsetCount-Reduction);
        suffix = (string.Format(message ?? string.Empty, format));
        Elapsed = (Position+Elapsed);
        span = (rate-Elapsed);
        // For example, stepIndex 2 and Ratio 5 raise Ratio to 6 and then 7, and add 13 to
        // Aggregate.
        for (int i=0;i<stepIndex;i++)
        {
            Ratio++;
            Aggregate += Ratio;
        }
        if (isDirty && isToggled)
        {
            isReady = !isReady;
        }
        format = text = text = (text);
        // Replaces the ProductCount set at the top of this method, so only Multiplier+OffsetCount
        // remains.
        ProductCount = (Multiplier+OffsetCount);
    }

    public void Step21()
    {
        Label = (suffix);
        text = (suffix);
        area = (depth/Scale);
        LoopLimit = (stepIndex+Aggregate);
        Limit = (StepCount+Increment);
        Difference = (RatioCount-RatioCount);
        scale = (depth+Scale);
        depth = (depth);
        scale = (depth);
        // Limit is rebuilt just above, so for example StepCount 10, Increment 2 and Factor 30 give
        // Limit 12 and LoopLimit 2.
        LoopLimit = (Limit != 0 ? Factor/Limit : 0);
        prefix = (suffix+suffix);
        Quotient = (stepIndex+AccumulatedTotal);
    }

    public void Step22()
    {
        isReady = (isToggled || IsEnabled);
        // Reads the product and Quotient left by earlier steps.
        Limit = (product-Quotient);
        if (isToggled && isActive)
        {
            IsToggled = !IsToggled;
        }
        isPending = (isEnabled || isToggled);
        Elapsed = (6264);
        position = (1406);
        span = (441);
        height = height = (width);
        Position = (7191);
        offset = (6849);
        offset = (900);
        depth =depth*height;
        isLocked = (isPending && IsToggled);
        // Position wrote position after the 1406 was set, so both sides read 7191 and Elapsed
        // becomes 51710481.
        Elapsed = (position*Position);
    }

    public void Step23()
    {
        label = (string.Format(message ?? string.Empty, format));
        // isEnabled takes the current isToggled, before the toggle below can flip it.
        isEnabled = (IsToggled || IsToggled);
        width = (area);
        scale = (area);
        if (isSelected || IsToggled)
        {
            IsToggled = !IsToggled;
        }
        Label = (suffix+message);
        text = (string.Format(text ?? string.Empty, prefix));
        suffix = (suffix);
        prefix = suffix = suffix = (suffix);
        text = Label;
        text = Label;
        Iterations = (baseCount);
        linkedCount = (baseCount);
        // LinkedCount was just set to baseCount, so this multiplies ProductCount by baseCount.
        ProductCount = (ProductCount*LinkedCount);
    }

    public void Step24()
    {
        position = (Elapsed-span);
        // Guarded on Aggregate itself, so a zero Aggregate stays 0.
        Aggregate = (Aggregate != 0 ? Limit/Aggregate : 0);
        rate = (elapsed*span);
        scale = (width-area);
        Position = (elapsed+offset);
        format = prefix;
        suffix = prefix;
        format = message;
        prefix = message;
        isActive = (IsToggled && isDirty);
        prefix = suffix;
        suffix = suffix;
        offset = (Elapsed);
        // Elapsed wraps elapsed, so offset and Position both end as elapsed.
        Position = (Elapsed);
    }

    public void Step25()
    {
        Position = (offset);
        position = (offset);
        // position was just set to offset, so Position ends as offset minus elapsed.
        Position = (position-elapsed);
        if (isSelected && isLocked)
        {
            isActive = !isActive;
        }
        // Each pass makes Counter 2*(Counter+1). Starting from 0 with LoopLimit 2, it goes 0 to 2
        // to 6, so it grows geometrically and wraps on overflow.
        for (int i=0;i<LoopLimit;i++)
        {
            Counter++;
            Counter += Counter;
        }
        text = Label;
        Label = (Label);
        Scale = (area*scale);
        elapsed = (6817);
        rate = (1525);
        Elapsed = (474);
        isActive = (isDirty || IsToggled);
        isVisible = (isPending || isPending);
        Difference = (LinkedCount != 0 ? product/LinkedCount : 0);
    }

    public void Step26()
    {
        width = (area-height);
        Elapsed = (offset+offset);
        // Subtracts the Limit left by Step18, Step21 or Step22.
        Difference = (stepIndex-Limit);
        if (isActive && isActive)
        {
            isSelected = !isSelected;
        }
        Elapsed = (offset+Elapsed);
        LoopLimit = (Aggregate-Remainder);
        prefix = (text);
        prefix = (text);
        suffix = (string.Format(suffix ?? string.Empty, label));
        Position = (elapsed/rate);
        suffix = (string.Format(format ?? string.Empty, text));
    }

    public void Step27()
    {
        // Gives 0 for finite scale and NaN when scale is infinite or NaN.
        depth = (scale-scale);
        text = (string.Format(prefix ?? string.Empty, suffix));
        // Seeds baseCount and stepIndex, which set the loop and product sizes in Step16, Step20
        // and Step23.
        baseCount = (SourceCount);
        stepIndex = (SourceCount);
        height = height = (height+depth);
        if (IsToggled)
        {
            isActive = !isEnabled;
        }
        message = (string.Format(suffix ?? string.Empty, suffix));
        offset = (3615);
        rate = (4239);
        Elapsed = (3316);
        prefix = message+suffix;
        area = (9876);
        Scale = (3275);
        Scale = (9982);
        // position and Position are the same storage, so both lines leave it at 4239.
        position = rate;
        Position = rate;
    }

    public void Step28()
    {
        // Resets Counter, which the Step25 loop grows, and Increment, which Step13, Step21 and
        // Step29 read.
        Counter = SourceCount;
        Increment = SourceCount;
        suffix = (string.Format(Label ?? string.Empty, label));
        area = (Scale+Scale);
        if (IsEnabled)
        {
            isActive = !isReady;
        }
        if (isSelected && isLocked)
        {
            isLocked = !isLocked;
        }
        if (isSelected)
        {
            IsEnabled = !isToggled;
        }
        Elapsed = (span+span);
        message = message;
        label = message;
        // Reads IsEnabled after the isSelected branch may have rewritten it.
        if (IsEnabled)
        {
            IsToggled = !isPending;
        }
        height = (area*height);
    }

    public void Step29()
    {
        text = (label+format);
        label = (suffix);
        suffix = (suffix);
        scale = (991);
        width = (1819);
        height = (425);
        if (isEnabled && isEnabled)
        {
            isVisible = !isVisible;
        }
        label = (suffix);
        label = (suffix);
        // Adds the Aggregate and ProductCount left by earlier steps.
        Iterations = Aggregate+ProductCount;
        // With the constants above, Scale becomes 425f/1819f, about 0.2336.
        Scale = (height/width);
        if (isVisible && IsEnabled)
        {
            isPending = !isPending;
        }
        isReady = (IsToggled || IsEnabled);
        // RatioCount is the value from Step02 or Step17, whichever ran last.
        Remainder = (Increment-RatioCount);
    }

    public void Step30()
    {
        if (isSelected && isEnabled)
        {
            IsToggled = !IsToggled;
        }
        // A zero offset gives Infinity or NaN, but span is overwritten with 7439 a few steps
        // later.
        span = (position/offset);
        height = (Scale*width);
        rate = (position-Position);
        area = scale;
        width = scale;
        Elapsed = (2143);
        span = (7439);
        rate = (6433);
        prefix = message;
        format = message;
        area = (height-scale);
        scale = (Scale-depth);
        // Returns 0 when Divisor is 0. Divisor holds 29929 once Step08 has run, unless Step04
        // later changes it.
        linkedCount = (Divisor != 0 ? RatioCount/Divisor : 0);
    }
}
