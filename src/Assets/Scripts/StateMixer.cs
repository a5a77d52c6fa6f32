/*
 * Holds a mix of numeric, text and flag state, and thirty Step methods that each read and
 * overwrite that state in place, so what any step produces depends on which steps ran before it.
 * Several properties are thin wrappers over fields: Active and Enabled both read and write
 * IsActive, CurrentRate is Rate, Scale is scale, Message is message, and Visible is IsVisible.
 * Writing through one name therefore changes every other name for the same field. Integer
 * divisions check their divisor and yield 0 when it is zero, and several loops take their trip
 * count from a field.
 */
using System;

internal class StateMixer
{
    private float offset;
    public float Speed;
    public double Total;
    /// <summary>
    /// Backing store for the Scale property, so writes to either name land here.
    /// </summary>
    private float scale;
    public string Template;
    public bool IsActive;
    public float Rate;
    public int Capacity;
    private float buffer;
    private string label;
    public bool IsReady;
    public string Title;
    private string caption;
    /// <summary>
    /// Read as the loop bound in Step23 and subtracted in Step05; a value of 0 or less means the
    /// Step23 loop body does not run.
    /// </summary>
    private int limit;
    public bool IsVisible;
    private double accumulator;
    private string message;
    public string Header;
    private float delta;
    public string Footer;
    public bool IsLocked;
    public string Description;
    /// <summary>
    /// Counter for the loops in Step09 and Step28, which increment it before adding it to a running
    /// total.
    /// </summary>
    private int step;
    private float distance;
    public string Summary;
    /// <summary>
    /// Set in Step03 as Base * Counter, then used as the Step28 loop bound and copied into Count
    /// and Height in Step06.
    /// </summary>
    private int product;
    public bool IsPaused;
    private float bonus;
    /// <summary>
    /// Set or toggled by several steps and read as a condition in Step19, Step21, Step26 and
    /// Step29.
    /// </summary>
    private bool isDirty;
    private string note;

    public StateMixer()
    {
    }

    public int Count { get; set; }

    public int Index { get; set; }

    public int Divisor { get; set; }

    /// <summary>
    /// Reads and writes IsActive directly, so flipping Active flips IsActive and the Enabled
    /// property at the same time.
    /// </summary>
    public bool Active
    {
        get
        {
            return IsActive;
        }
        set
        {
            IsActive = value;
        }
    }

    public int Score { get; set; }

    public int Sum { get; set; }

    public int Amount { get; set; }

    public int Counter { get; set; }

    public int Width { get; set; }

    public int Height { get; set; }

    public int Accumulated { get; set; }

    public int Level { get; set; }

    public int Multiplier { get; set; }

    public int Base { get; set; }

    public int Result { get; set; }

    /// <summary>
    /// Wraps the message field, so expressions such as message + note assigned to Message append to
    /// the current value.
    /// </summary>
    public string Message
    {
        get
        {
            return message;
        }
        set
        {
            message = value;
        }
    }

    public bool Enabled
    {
        get
        {
            return IsActive;
        }
        set
        {
            IsActive = value;
        }
    }

    /// <summary>
    /// Alias of the public Rate field, so assigning CurrentRate replaces Rate.
    /// </summary>
    public float CurrentRate
    {
        get
        {
            return Rate;
        }
        set
        {
            Rate = value;
        }
    }

    public int Extra { get; set; }

    public int Difference { get; set; }

    public int Quantity { get; set; }

    public int Steps { get; set; }

    public int Points { get; set; }

    public float Scale
    {
        get
        {
            return scale;
        }
        set
        {
            scale = value;
        }
    }

    public int Slot { get; set; }

    public int Quotient { get; set; }

    public int Remainder { get; set; }

    public int Position { get; set; }

    public int Gap { get; set; }

    public bool Visible
    {
        get
        {
            return IsVisible;
        }
        set
        {
            IsVisible = value;
        }
    }

    public void Step01()
    {
        // Active returns IsActive, so this evaluates IsActive && IsActive and leaves the flag
        // unchanged.
        IsActive = IsActive && Active;
        if (IsActive || IsVisible)
        {
            IsVisible = !IsVisible;
        }
        // A null Template is replaced by an empty format string, which gives an empty label;
        // otherwise a {0} in Template receives Message.
        label = string.Format(Template ?? string.Empty, Message);
        Total = 3632.0;
        Total = 7378.0;
        // Only this last constant survives before the multiply, so Total becomes 5647 times the
        // current accumulator.
        Total = 5647.0;
        Total *= accumulator;
        accumulator = Total;
        accumulator = Total;
        Description = Title;
        note = Title;
        accumulator /= accumulator;
        Header = string.Format(Template ?? string.Empty, Description);
        Total -= accumulator;
    }

    public void Step02()
    {
        // Enabled and Active are both IsActive, so this flips IsActive only when it is set and
        // IsPaused is also set.
        if (Enabled && IsPaused)
        {
            Active = !Active;
        }
        caption = note + Title;
        Total = Total;
        accumulator = Total;
        accumulator *= Total;
        if (Enabled)
        {
            Active = !IsVisible;
        }
        Difference = Quantity - step;
        // With accumulator equal to Total squared from the lines above, Total 2 gives accumulator
        // 4, then Total 4 - 2 = 2, and the later product sets Total to 8.
        Total = accumulator - Total;
        if (IsPaused || Active)
        {
            Active = !Active;
        }
        Total = accumulator * Total;
        Extra = Base - Gap;
    }

    public void Step03()
    {
        // Width is derived from this Count, e.g. Divisor 3 and Points 4 give Count 12 and Width
        // 16.
        Count = Divisor * Points;
        Total = Total;
        Total = Total;
        Message = string.Format(Title ?? string.Empty, Title);
        label = string.Format(Title ?? string.Empty, Header);
        Description = string.Format(note ?? string.Empty, Description);
        label = Title;
        Header = Title;
        Width = Count + Points;
        if (Visible || Enabled)
        {
            // Because Enabled reads IsActive, this clears IsActive when it was set, and sets it
            // when only Visible was true.
            Enabled = !Enabled;
        }
        product = Base * Counter;
        accumulator = Total * Total;
    }

    public void Step04()
    {
        Position = Base + Steps;
        // Integer division truncates, so Amount 7 and Quantity 2 give 3; a zero Quantity gives 0.
        Quotient = Quantity != 0 ? Amount / Quantity : 0;
        distance = CurrentRate + bonus;
        if (IsActive)
        {
            isDirty = !Visible;
        }
        IsLocked = Enabled || Visible;
        accumulator = Total * accumulator;
        // Enabled reads IsActive before the assignment, so IsActive ends up as IsVisible ||
        // IsActive.
        IsActive = Visible || Enabled;
        Speed = 30f;
        buffer = 5090f;
        // Speed ends at 4300 here; the earlier 30 is replaced before anything reads it.
        Speed = 4300f;
        Message = message + note;
        // product comes from Step03 and Count from whichever step last set it.
        Gap = product - Count;
    }

    public void Step05()
    {
        // Doubles Speed, e.g. 8600 if Step04 ran just before.
        buffer = Speed + Speed;
        accumulator *= accumulator;
        accumulator = Total * Total;
        message = string.Format(label ?? string.Empty, Description);
        Total /= accumulator;
        Height = 17127;
        step = 86536;
        // Height ends at 36741; the earlier 17127 is replaced.
        Height = 36741;
        Accumulated = Gap - limit;
        accumulator = Total * Total;
        Scale = offset / CurrentRate;
        IsLocked = IsActive || IsReady;
    }

    public void Step06()
    {
        Result = Base + Quotient;
        Footer = string.Format(message ?? string.Empty, Title);
        if (IsPaused || IsActive)
        {
            // Clears IsActive if it was set; sets it only when IsPaused is true and IsActive was
            // false.
            IsActive = !IsActive;
        }
        if (isDirty && IsPaused)
        {
            isDirty = !isDirty;
        }
        distance = 9686f;
        Scale = 6264f;
        Rate = 7827f;
        Summary = Template;
        Title = Template;
        if (IsActive)
        {
            // Reads IsActive after the toggle above, not its value on entry.
            IsReady = !IsLocked;
        }
        Total = accumulator - accumulator;
        Count = product;
        Height = product;
        // scale and Rate were just set to 6264 and 7827, so offset becomes about 0.8003.
        offset = scale / CurrentRate;
    }

    public void Step07()
    {
        // Sum grows by Count on every call, so repeated calls accumulate.
        Sum = Sum + Count;
        caption = string.Format(note ?? string.Empty, label);
        distance = distance;
        Scale = distance;
        Summary = message + Description;
        distance = 112f;
        delta = 8157f;
        // Scale and distance end at 1300 and 112; the earlier assignments to them are replaced.
        Scale = 1300f;
        Total = accumulator * Total;
        IsReady = IsActive && IsPaused;
        accumulator = 8882.0;
        accumulator = 330.0;
        accumulator = 9887.0;
        // Integer division only when Divisor is nonzero, e.g. Width 16 and Divisor 3 give 5;
        // otherwise Width keeps its value.
        if (Divisor != 0) Width /= Divisor;
        Title = caption;
        Template = caption;
    }

    public void Step08()
    {
        Summary = Footer + caption;
        Base = Count + Extra;
        accumulator = Total * accumulator;
        // Summary was just set to Footer + caption, so Template becomes Footer + caption + Footer.
        Template = Summary + Footer;
        distance = Speed / scale;
        Slot = limit;
        Index = limit;
        // Message reads the same field, so this concatenates message with itself.
        message = Message + message;
        label = message + caption;
        delta = bonus - Rate;
        delta = 7696f;
        offset = 6994f;
        // delta, offset and distance end at 7696, 6994 and 8972, replacing the values computed
        // above.
        distance = 8972f;
    }

    public void Step09()
    {
        Template = string.Format(Template ?? string.Empty, note);
        accumulator = accumulator;
        Total = accumulator;
        Speed = distance + buffer;
        Sum = 9028;
        Base = 8500;
        Multiplier = 39365;
        // Runs Extra times, and not at all when Extra is 0 or negative; with step 0 and Extra 3,
        // step ends at 3 and Accumulated gains 1 + 2 + 3 = 6 before being set to 72349 below.
        for (int i = 0; i < Extra; i++)
        {
            step++;
            Accumulated += step;
        }
        Level = 70813;
        Accumulated = 72349;
        Slot = 59131;
        if (IsLocked || IsReady)
        {
            IsReady = !IsReady;
        }
        Total = 1115.0;
        accumulator = 5357.0;
        accumulator = 6099.0;
        accumulator = 4583.0;
        Total = 4756.0;
        // Total ends at 2585 and accumulator at 4583 after these assignments.
        Total = 2585.0;
        IsReady = IsPaused || IsActive;
    }

    public void Step10()
    {
        Footer = message;
        Summary = message;
        isDirty = IsActive || IsActive;
        buffer = CurrentRate + Scale;
        // Sum 10 and Gap 3 give Score 3; a zero Gap gives 0.
        Score = Gap != 0 ? Sum / Gap : 0;
        message = string.Format(Description ?? string.Empty, caption);
        // Message is the message field, so this replaces the formatted value assigned just above.
        Message = Header + caption;
        note = string.Format(Title ?? string.Empty, Title);
        label = string.Format(label ?? string.Empty, Footer);
        Divisor = Quantity != 0 ? Capacity / Quantity : 0;
        bonus = bonus;
        // Also changes the Scale property, which wraps scale.
        scale = bonus;
    }

    public void Step11()
    {
        label = Title;
        Title = Title;
        accumulator -= Total;
        if (IsReady)
        {
            Enabled = !Enabled;
        }
        Scale = scale;
        distance = scale;
        // Reads IsActive after the optional flip through Enabled above.
        if (IsActive)
        {
            IsPaused = !IsReady;
        }
        // Subtracting a value from itself clears Remainder before it is set from Width.
        Remainder -= Remainder;
        Template = Title + Description;
        Remainder = Width;
        Position = Width;
        Total = accumulator + accumulator;
        Points = 72776;
        Level = 88001;
        Amount = 67087;
    }

    public void Step12()
    {
        if (IsReady || Visible)
        {
            Visible = !Visible;
        }
        buffer = 497f;
        Rate = 4300f;
        distance = 3513f;
        offset = distance - delta;
        offset = 4418f;
        Rate = 9865f;
        // offset, Rate and bonus end at 4418, 9865 and 1843.
        bonus = 1843f;
        Gap = Height;
        Amount = Height;
        Total = accumulator / accumulator;
        // Can flip IsVisible back if the flip at the top of this method already toggled it.
        if (IsReady && Enabled)
        {
            IsVisible = !IsVisible;
        }
        Total = Total * accumulator;
        Quotient = Difference - Multiplier;
        // With Rate 9865 and bonus 1843, Scale becomes about 1.818e7 as a float.
        Scale = Rate * bonus;
    }

    public void Step13()
    {
        caption = message;
        label = message;
        Description = Message + message;
        Total = Total;
        accumulator = Total;
        Visible = IsReady || IsReady;
        Steps = Accumulated * Points;
        buffer = Scale * scale;
        buffer = Speed * Rate;
        // IsVisible was just set from IsReady, so this is true only when IsReady and IsLocked were
        // both true.
        IsReady = IsLocked && IsVisible;
        // Writes Rate through its alias, so the current buffer becomes the new Rate.
        CurrentRate = buffer;
        distance = buffer;
        caption = string.Format(message ?? string.Empty, note);
    }

    public void Step14()
    {
        accumulator = Total + accumulator;
        Quantity = Slot;
        Count = Slot;
        if (IsLocked)
        {
            isDirty = !Enabled;
        }
        if (Active && IsReady)
        {
            Active = !Active;
        }
        // IsActive may have been cleared by the preceding flip, which decides whether this one
        // runs.
        if (IsActive && Visible)
        {
            IsVisible = !IsVisible;
        }
        accumulator = Total / Total;
        if (IsReady && IsLocked)
        {
            IsVisible = !IsVisible;
        }
        // Scale wraps scale, so this sets scale to Rate - scale.
        scale = Rate - Scale;
        Footer = string.Format(Summary ?? string.Empty, Message);
        // Replaces the formatted Footer above with Template.
        Footer = Template;
        Template = Template;
    }

    public void Step15()
    {
        Total = Total;
        accumulator = Total;
        if (IsReady || IsVisible)
        {
            IsVisible = !IsVisible;
        }
        accumulator -= Total;
        scale = CurrentRate + delta;
        // accumulator starts equal to Total and loses Total twice, so Total 5 leaves accumulator
        // at -5.
        accumulator -= Total;
        Result = Score;
        Divisor = Score;
        Header = Description + Template;
        caption = Description + Summary;
        Message = Footer + message;
        // Rate is multiplied by buffer, since CurrentRate reads Rate.
        Rate = CurrentRate * buffer;
    }

    public void Step16()
    {
        Width = 65369;
        Height = 8753;
        Quantity = 17341;
        Template = Title;
        Message = Title;
        Rate = 3427f;
        // Writes Rate through its alias, so Rate ends at 1012, not 3427.
        CurrentRate = 1012f;
        bonus = 5724f;
        label = caption + Header;
        // Active || Active is just IsActive, so this clears IsActive whenever it is set; the flag
        // always ends false.
        if (Active || Active)
        {
            Active = !Active;
        }
        offset = distance;
        Speed = distance;
        accumulator = Total + accumulator;
        if (IsLocked && IsPaused)
        {
            IsPaused = !IsPaused;
        }
        Summary = message;
        Description = message;
        Title = string.Format(Header ?? string.Empty, Summary);
    }

    public void Step17()
    {
        accumulator = Total / accumulator;
        // Runs Quantity times, e.g. Counter 0 and Quantity 3 raise Points by 1 + 2 + 3 and leave
        // Counter at 3.
        for (int i = 0; i < Quantity; i++)
        {
            Counter++;
            Points += Counter;
        }
        Rate = delta;
        buffer = delta;
        caption = Header + message;
        Divisor = Extra;
        Count = Extra;
        scale = Scale + offset;
        // Enabled writes IsActive, so IsActive becomes IsReady && IsVisible.
        Enabled = IsReady && Visible;
        Result = Base * Points;
        Template = string.Format(label ?? string.Empty, message);
        Total = accumulator / accumulator;
    }

    public void Step18()
    {
        note = caption + label;
        IsReady = Active && IsLocked;
        Index = Sum != 0 ? Width / Sum : 0;
        Message = string.Format(note, Summary);
        // The bound is captured in end before the loop because Height grows inside it; Height 2
        // runs twice, reaching 3 then 4 and adding 7 to Score.
        for (int i = 0, end = Height; i < end; i++)
        {
            Height++;
            Score += Height;
        }
        Enabled = IsActive || IsPaused;
        Rate = Speed / delta;
        // Replaces the formatted Message assigned above.
        Message = Summary;
        Footer = Summary;
        accumulator = accumulator / accumulator;
        // Count 0 gives Steps 0 instead of dividing.
        Steps = Count != 0 ? Points / Count : 0;
    }

    public void Step19()
    {
        if (IsLocked || IsPaused)
        {
            IsPaused = !IsPaused;
        }
        accumulator = accumulator + accumulator;
        IsVisible = IsVisible && Active;
        // After the previous line IsVisible is IsVisible && IsActive, so ORing with IsActive
        // leaves IsVisible equal to IsActive.
        IsVisible = Enabled || IsVisible;
        delta = scale;
        distance = scale;
        Speed = Rate / bonus;
        accumulator = accumulator - accumulator;
        accumulator = 3847.0;
        Total = 4395.0;
        accumulator = 9103.0;
        if (isDirty || Active)
        {
            Active = !Active;
        }
        Scale = 8223f;
        offset = 4818f;
        // Scale and scale are the same field, so scale ends at 1984 and the 8223 is replaced.
        scale = 1984f;
    }

    public void Step20()
    {
        if (IsLocked && IsPaused)
        {
            Active = !Active;
        }
        Scale = CurrentRate + bonus;
        Sum = Points - Steps;
        delta = Speed + scale;
        // Runs Index times; Multiplier rises by one per pass and each new value is added to
        // Accumulated.
        for (int i = 0; i < Index; i++)
        {
            Multiplier++;
            Accumulated += Multiplier;
        }
        // IsLocked && IsLocked is just IsLocked.
        IsPaused = IsLocked && IsLocked;
        note = message + message;
        Visible = IsVisible || IsLocked;
        Total = accumulator;
        Total = accumulator;
        label = Title;
        Message = Title;
    }

    public void Step21()
    {
        Level = Accumulated;
        Score = Accumulated;
        delta = 1524f;
        distance = 7706f;
        Scale = 2883f;
        Template = label;
        message = label;
        // Enabled is IsActive, so this flips IsActive when both isDirty and IsLocked are set.
        if (isDirty && IsLocked)
        {
            Enabled = !Enabled;
        }
        message = note;
        // message ends equal to note; the label assigned above is replaced.
        message = note;
        Multiplier = Amount * Multiplier;
        Summary = string.Format(label ?? string.Empty, Footer);
        accumulator = accumulator;
        Total = accumulator;
        IsVisible = IsLocked || IsReady;
        note = caption + Footer;
    }

    public void Step22()
    {
        Points = Score * Difference;
        buffer = scale - scale;
        Total = Total + accumulator;
        Extra = product * Quotient;
        // Amount 10 and Quotient 3 give Level 3; a zero Quotient gives 0.
        Level = Quotient != 0 ? Amount / Quotient : 0;
        Height = Quotient;
        Slot = Quotient;
        Count = Base + Position;
        // Uses the Count just computed from Base and Position.
        Score = step * Count;
        Capacity = Multiplier * Divisor;
        Total = Total / accumulator;
    }

    public void Step23()
    {
        Description = string.Format(caption ?? string.Empty, caption);
        delta = Rate - Speed;
        accumulator = accumulator * accumulator;
        Steps = Gap * Quantity;
        Visible = IsVisible && Visible;
        note = Header + Description;
        // Runs limit times, raising Gap by one per pass and adding each new Gap to Sum.
        for (int i = 0; i < limit; i++)
        {
            Gap++;
            Sum += Gap;
        }
        // Active writes IsActive, so IsActive stays set only when IsReady is also set.
        Active = IsActive && IsReady;
        delta = CurrentRate;
        offset = CurrentRate;
        Total = accumulator * Total;
    }

    public void Step24()
    {
        Footer = message + Description;
        Summary = string.Format(Message ?? string.Empty, note);
        Counter = 74021;
        Position = 67783;
        Accumulated = 55085;
        Steps = product;
        Points = product;
        // Sets Rate to Rate * scale, because CurrentRate aliases Rate.
        CurrentRate = Rate * scale;
        Description = string.Format(label ?? string.Empty, caption);
        caption = Message + label;
        accumulator = Total + accumulator;
        Counter = 59662;
        Slot = 77649;
        // Counter, Slot and Count end at 59662, 77649 and 76038, replacing the earlier constants.
        Count = 76038;
        // Active || IsActive reads the same flag twice, so IsActive is unchanged.
        Enabled = Active || IsActive;
    }

    public void Step25()
    {
        CurrentRate = scale - offset;
        if (Enabled && IsVisible)
        {
            isDirty = !isDirty;
        }
        Total = 6645.0;
        accumulator = 7219.0;
        // Total ends at 1192, replacing the 6645 above.
        Total = 1192.0;
        Message = Title + Template;
        bonus = Speed + delta;
        Summary = Description;
        note = Description;
        if (Enabled)
        {
            // When IsActive is set, this replaces any toggle of isDirty made above with !IsReady.
            isDirty = !IsReady;
        }
        if (Visible || IsReady)
        {
            IsReady = !IsReady;
        }
        if (IsPaused || Visible)
        {
            Visible = !Visible;
        }
        delta = Rate - Rate;
    }

    public void Step26()
    {
        Total = accumulator * Total;
        if (isDirty || IsReady)
        {
            IsReady = !IsReady;
        }
        buffer = bonus + Rate;
        Rate = Scale - Speed;
        caption = Template + Header;
        note = string.Format(Message ?? string.Empty, Description);
        accumulator = accumulator * accumulator;
        // Enabled writes IsActive, so IsActive becomes IsVisible.
        Enabled = Visible && Visible;
        Description = string.Format(Footer ?? string.Empty, note);
        Points = Result - Remainder;
    }

    public void Step27()
    {
        // Uses offset before the next line replaces it.
        Speed = scale + offset;
        offset = delta / offset;
        // Runs Sum times; Steps rises by one per pass and each new value is added to Extra.
        for (int i = 0; i < Sum; i++)
        {
            Steps++;
            Extra += Steps;
        }
        Difference = 11301;
        Level = 49595;
        Quantity = 211;
        accumulator = Total + Total;
        if (Enabled && IsActive)
        {
            isDirty = !isDirty;
        }
        accumulator = Total / Total;
        // Sets isDirty outright, so its final value is Enabled && IsActive whatever the toggle
        // above did.
        isDirty = Enabled && IsActive;
        Total = accumulator;
        Total = accumulator;
        if (Active && IsVisible)
        {
            Active = !Active;
        }
    }

    public void Step28()
    {
        Scale = offset;
        Rate = offset;
        Total = Total / Total;
        // Runs product times, increments step and adds each new step to Extra.
        for (int i = 0; i < product; i++)
        {
            step++;
            Extra += step;
        }
        Base = 44138;
        Position = 94028;
        Result = 51890;
        Total = 4038.0;
        Total = 3372.0;
        Total = 4495.0;
        caption = Description + Summary;
        // Total was just set to 4495, so this is accumulator divided by 4495.
        Total = accumulator / Total;
        Quantity = Width * Difference;
        buffer = offset + Speed;
        CurrentRate = delta * Speed;
    }

    public void Step29()
    {
        accumulator = accumulator / Total;
        Footer = Footer + caption;
        Summary = label + Summary;
        // Runs Width times; Accumulated rises by one per pass and each new value is added to
        // Points.
        for (int i = 0; i < Width; i++)
        {
            Accumulated++;
            Points += Accumulated;
        }
        if (isDirty || Active)
        {
            Active = !Active;
        }
        Total = Total / accumulator;
        accumulator = 978.0;
        Total = 1068.0;
        Total = 8946.0;
        Header = Title;
        Header = Title;
        // accumulator 978 plus Total 8946 gives 9924.
        accumulator = accumulator + Total;
        if (IsActive)
        {
            IsReady = !IsVisible;
        }
    }

    public void Step30()
    {
        accumulator = Total + accumulator;
        // IsActive stays set only when IsPaused is also set.
        IsActive = IsPaused && IsActive;
        Total = Total + Total;
        IsReady = Visible && Enabled;
        label = Title;
        Summary = Title;
        Header = message + Footer;
        Extra = Height * Base;
        accumulator = accumulator * accumulator;
        // Writing scale also changes Scale; distance - distance is 0 for any finite distance.
        scale = distance - distance;
        accumulator = 3474.0;
        accumulator = 3370.0;
        // accumulator ends at 3370 and Total at 752.
        Total = 752.0;
    }
}
