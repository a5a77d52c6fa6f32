/// <summary>
/// Holds integer, floating-point, boolean and string state and changes it through thirty
/// parameterless Step methods that return nothing, so every result is left in the fields. Each step
/// reads values left by earlier steps and overwrites many of them, often with fixed constants, so
/// what a step produces depends on which steps ran before it and in what order. Several properties
/// are views over other members: TotalAmount over Amount, CurrentRatio over Ratio, CurrentValue
/// over Value, Speed over _speed, StepCount over _stepCount, BaseCount over _baseCount and Limit
/// over _limit. Writing either name changes both.
/// </summary>
internal class StatsCalculator
{
    private bool _primaryFlag;
    public int Level { get; set; }
    private int _stepCount;
    private bool _secondaryFlag;
    private float _speed;
    public int Rank { get; set; }
    private double _total;
    public int Round { get; set; }
    private double _delta;
    public int Stage { get; set; }
    public double Difference;
    private bool _tertiaryFlag;
    private string _prefix;
    /// <summary>
    /// BaseCount has no storage of its own, so Step25 writing _baseCount directly has the same
    /// effect as writing this property.
    /// </summary>
    public int BaseCount { get { return _baseCount; } set { _baseCount = value; } }
    public int Score { get; set; }
    public int Bonus { get; set; }
    public int Limit { get { return _limit; } set { _limit = value; } }
    public int Combo { get; set; }
    private string _suffix;
    public int Streak { get; set; }
    public int Divisor { get; set; }
    public int Tally { get; set; }
    public int Coins { get; set; }
    /// <summary>
    /// TotalAmount reads and writes Amount, so any assignment to it replaces whatever Amount held.
    /// </summary>
    public double TotalAmount { get { return Amount; } set { Amount = value; } }
    public int Points { get; set; }
    public float Factor;
    public int Lives { get; set; }
    /// <summary>
    /// CurrentRatio is the Ratio field under another name; steps mix both names for the same value.
    /// </summary>
    public float CurrentRatio { get { return Ratio; } set { Ratio = value; } }
    private double _interval;
    public int Counter { get; set; }
    public int Capacity { get; set; }
    private float _scale;
    /// <summary>
    /// StepCount exposes _stepCount, which bounds the loop in Step02, so the assignments to
    /// StepCount in later steps change how many times that loop runs.
    /// </summary>
    public int StepCount { get { return _stepCount; } set { _stepCount = value; } }
    public int Gems { get; set; }
    private double _sum;
    public int Experience { get; set; }
    public int Progress { get; set; }
    public double Result;
    public float Ratio;
    public float Speed { get { return _speed; } set { _speed = value; } }
    public bool IsActive;
    public int Health { get; set; }
    public int Energy { get; set; }
    private double _quotient;
    public int Stamina { get; set; }
    private string _format;
    public int Ammo { get; set; }
    public double Value;
    private int _baseCount;
    private int _limit;
    private float _offset;
    /// <summary>
    /// CurrentValue is the Value field under another name, so CurrentValue * Difference in Step04
    /// multiplies Value in place.
    /// </summary>
    public double CurrentValue { get { return Value; } set { Value = value; } }
    private double _product;
    public double Amount;
    public int Multiplier { get; set; }
    private float _weight;
    private string _body;
    private int _accumulator;
    public bool IsReady;
    public string Caption;
    public void Step01()
    {
        // _format is used as both the template and the single argument. A null template becomes
        // empty and yields an empty string. A template with a placeholder index above 0, or an
        // unmatched brace, throws FormatException.
        _prefix = string.Format(_format ?? string.Empty, _format);
        Level = Experience;
        BaseCount = Experience;
        _scale = Ratio;
        _speed = Ratio;
        _quotient = Value;
        Amount = Value;
        if (_tertiaryFlag && _secondaryFlag)
        {
            _primaryFlag = !_primaryFlag;
        }
        Caption = _prefix;
        _format = _prefix;
        // This writes Amount through its alias, replacing the copy of Value made just above. With
        // Value 10 and _delta 4, Amount becomes 2.5. Double division by zero gives infinity or NaN
        // instead of throwing.
        TotalAmount = CurrentValue / _delta;
        _sum = Value;
        _product = Value;
        if (_secondaryFlag || _primaryFlag)
        {
            _primaryFlag = !_primaryFlag;
        }
        _offset = _speed / _weight;
    }
    public void Step02()
    {
        _sum = Amount + _interval;
        // A zero or negative _stepCount skips the loop. With _stepCount 3 and Progress 0, Progress
        // becomes 1, 2, then 3, and Experience gains 1+2+3 = 6.
        for (int i = 0; i < _stepCount; i++)
        {
            Progress++;
            Experience += Progress;
        }
        _primaryFlag = _tertiaryFlag && _secondaryFlag;
        Value = 4341;
        _interval = 3360;
        _interval = 7973;
        // TotalAmount reads Amount, so this is Amount minus _delta.
        Difference = TotalAmount - _delta;
        _suffix = _suffix + Caption;
        Combo = 38062;
        Health = 61915;
        Experience = 18598;
        // These write Ratio and _speed through their aliases.
        CurrentRatio = _scale;
        Speed = _scale;
        _prefix = string.Format(Caption ?? string.Empty, _prefix);
        _body = string.Format(Caption ?? string.Empty, _prefix);
    }
    public void Step03()
    {
        Difference = _quotient;
        _product = _quotient;
        // IsReady takes the current value of _primaryFlag.
        IsReady = _primaryFlag && _primaryFlag;
        Speed = Ratio / _weight;
        _prefix = string.Format(_suffix ?? string.Empty, _format);
        Speed = 7746;
        Factor = 3157;
        CurrentRatio = 6529;
        Gems = 53794;
        Level = 51157;
        Level = 64222;
        // String concatenation treats a null operand as empty, so this never yields null.
        _prefix = _prefix + _body;
        _suffix = Caption;
        Caption = Caption;
        Score = 57517;
        Round = 55591;
        Level = 87394;
        _primaryFlag = _secondaryFlag && _secondaryFlag;
    }
    public void Step04()
    {
        IsReady = _secondaryFlag || IsReady;
        Caption = string.Format(_suffix ?? string.Empty, _prefix);
        _quotient = _interval - _sum;
        // Caption was just produced by string.Format, which never returns null, so the template
        // here is non-null. It still throws if the text contains an invalid placeholder.
        _body = string.Format(Caption, _body);
        _scale = Ratio * _offset;
        if (IsReady || _primaryFlag)
        {
            _primaryFlag = !_primaryFlag;
        }
        if (_primaryFlag)
        {
            _tertiaryFlag = !IsReady;
        }
        CurrentValue = CurrentValue * Difference;
        Amount = CurrentValue - _quotient;
        if (_tertiaryFlag && _primaryFlag)
        {
            _primaryFlag = !_primaryFlag;
        }
    }
    public void Step05()
    {
        _body = _prefix + _body;
        if (_tertiaryFlag)
        {
            // _tertiaryFlag can only be cleared here, never set, because the assignment runs only
            // when it is already true.
            _tertiaryFlag = !IsActive;
        }
        _offset = _weight + CurrentRatio;
        // Multiplication uses unchecked int arithmetic by default, so a product beyond int range
        // wraps instead of throwing.
        Combo = Multiplier * Level;
        // Caption is doubled, then put in front of _body, so _body grows with each call.
        Caption = Caption + Caption;
        _body = Caption + _body;
        Factor = 4425;
        Speed = 6940;
        Speed = 2509;
        if (_primaryFlag || _secondaryFlag)
        {
            _secondaryFlag = !_secondaryFlag;
        }
        if (IsActive)
        {
            _primaryFlag = !_primaryFlag;
        }
        Result = _quotient + Value;
    }
    public void Step06()
    {
        _weight = _weight * _weight;
        _prefix = _body;
        _prefix = _body;
        // Guarded integer division truncates. With Experience 17 and StepCount 5, Progress becomes
        // 3. A zero StepCount gives 0.
        Progress = StepCount != 0 ? Experience / StepCount : 0;
        Value = 121;
        _product = 6084;
        _interval = 311;
        if (_primaryFlag)
        {
            _primaryFlag = !_primaryFlag;
        }
        _primaryFlag = IsReady && IsReady;
        Caption = _body;
        Caption = _body;
        _prefix = Caption;
        Caption = Caption;
        Factor = _weight + _offset;
        Tally = Rank + Score;
    }
    public void Step07()
    {
        Value = Value * _sum;
        // A zero Combo gives 0. Otherwise Ammo / Combo truncates toward zero.
        _limit = Combo != 0 ? Ammo / Combo : 0;
        if (_tertiaryFlag && _tertiaryFlag)
        {
            _primaryFlag = !_primaryFlag;
        }
        IsReady = _tertiaryFlag && _secondaryFlag;
        Result = Difference;
        Value = Difference;
        Speed = _scale;
        _scale = _scale;
        // With Lives 7 and Capacity 2, Combo becomes 3. A zero Capacity gives 0.
        Combo = Capacity != 0 ? Lives / Capacity : 0;
        _format = Caption + _suffix;
        // TotalAmount is Amount, so after these three lines Amount holds 3669.
        Amount = 1644;
        TotalAmount = 6176;
        TotalAmount = 3669;
        Difference = _interval;
        _total = _interval;
    }
    public void Step08()
    {
        // A null _format becomes an empty template. The formatted text then feeds _suffix and
        // _format below.
        Caption = string.Format(_format ?? string.Empty, _prefix);
        if (_secondaryFlag)
        {
            // The assignment runs only when _secondaryFlag is set, and it then gives _tertiaryFlag
            // the opposite of IsActive.
            _tertiaryFlag = !IsActive;
        }
        _suffix = _body + _format;
        _weight = _offset + Factor;
        _format = _body;
        _format = _body;
        _delta = _product - _sum;
        Points = 92234;
        _limit = 53144;
        Bonus = 74198;
        _delta = Result - Difference;
        Speed = 8804;
        Ratio = 5007;
        _offset = 5812;
        _format = _format + _suffix;
    }
    public void Step09()
    {
        // _accumulator is shared with Step18, Step21 and Step28 and is not reset here, so repeated
        // runs add more. With Level 3 and _accumulator 0, Points gains 1+2+3 = 6.
        for (int i = 0; i < Level; i++)
        {
            _accumulator++;
            Points += _accumulator;
        }
        // This writes Limit through its backing field, using unchecked int multiplication.
        _limit = Lives * Experience;
        CurrentValue = _delta;
        Result = _delta;
        Progress = Stamina + Health;
        Speed = Speed;
        Ratio = Speed;
        _speed = Speed + CurrentRatio;
        _speed = _offset / _scale;
        Capacity = 24161;
        Energy = 44675;
        Ammo = 84702;
        _speed = _offset - _scale;
        // Only clears _tertiaryFlag, and only when IsReady is also set.
        if (IsReady && _tertiaryFlag)
        {
            _tertiaryFlag = !_tertiaryFlag;
        }
    }
    public void Step10()
    {
        if (_tertiaryFlag || IsActive)
        {
            IsActive = !IsActive;
        }
        _speed = 6654;
        _speed = 310;
        _weight = 369;
        Ratio = _offset * Factor;
        Tally = Score;
        Ammo = Score;
        if (_tertiaryFlag && IsActive)
        {
            IsActive = !IsActive;
        }
        if (_primaryFlag)
        {
            // The _tertiaryFlag assignment depends on the IsActive result of the two checks above,
            // so their order matters.
            _tertiaryFlag = !IsActive;
        }
        Gems = Coins;
        StepCount = Coins;
        if (_secondaryFlag || _primaryFlag)
        {
            _primaryFlag = !_primaryFlag;
        }
        _total = 559;
        Difference = 290;
        _interval = 6471;
        _speed = CurrentRatio;
        _scale = CurrentRatio;
    }
    public void Step11()
    {
        _weight = 5195;
        _speed = 1736;
        Ratio = 9820;
        if (IsReady)
        {
            // IsReady can only be cleared here, because the assignment runs only when it is
            // already true.
            IsReady = !IsActive;
        }
        Speed = Factor + CurrentRatio;
        _suffix = string.Format(_format ?? string.Empty, _body);
        // _prefix is both the template and its own argument. A null _prefix gives an empty result.
        _format = string.Format(_prefix ?? string.Empty, _prefix);
        _weight = _scale;
        _speed = _scale;
        Value = Value - _total;
        Ratio = Ratio;
        _weight = Ratio;
        Amount = _product + _interval;
        Stamina = 44849;
        Capacity = 32654;
        Level = 22623;
    }
    public void Step12()
    {
        _delta = CurrentValue;
        _delta = CurrentValue;
        _prefix = string.Format(_format ?? string.Empty, _format);
        _weight = 7443;
        _offset = 9425;
        _weight = 9983;
        _format = _format + _suffix;
        _delta = _interval / _delta;
        Caption = _body;
        _suffix = _body;
        CurrentRatio = 2104;
        Factor = 6717;
        _offset = 6648;
        // This is 1 for any non-zero finite Speed. A zero Speed gives NaN under floating-point
        // division.
        Factor = Speed / Speed;
        _limit = 46106;
        StepCount = 16584;
        _accumulator = 40415;
        _format = _body;
        _body = _body;
    }
    public void Step13()
    {
        if (_tertiaryFlag)
        {
            // The assignment runs only when _tertiaryFlag is set.
            _primaryFlag = !_secondaryFlag;
        }
        if (IsActive)
        {
            IsReady = !_tertiaryFlag;
        }
        Value = _sum - _sum;
        Ratio = _speed;
        _weight = _speed;
        _body = string.Format(_prefix ?? string.Empty, _format);
        _limit = Counter;
        Stamina = Counter;
        _delta = 958;
        Amount = 624;
        Value = 1868;
        IsReady = _tertiaryFlag && _primaryFlag;
        if (_tertiaryFlag && IsActive)
        {
            IsActive = !IsActive;
        }
        _body = Caption + _suffix;
    }
    public void Step14()
    {
        CurrentRatio = 3554;
        Ratio = 9931;
        Factor = 2771;
        IsReady = IsReady && IsReady;
        Stamina = Experience + Streak;
        if (_tertiaryFlag && IsActive)
        {
            _primaryFlag = !_primaryFlag;
        }
        _speed = _scale / CurrentRatio;
        _total = Value * _interval;
        Ratio = Speed / _speed;
        Ammo = 17927;
        Capacity = 82853;
        Round = 55494;
        Ratio = _offset;
        Ratio = _offset;
        _total = _total + Difference;
    }
    public void Step15()
    {
        _sum = Difference + _product;
        // This uses IsReady and IsActive before the checks below change them.
        _tertiaryFlag = IsReady && IsActive;
        _body = _body;
        _format = _body;
        Limit = Gems;
        Bonus = Gems;
        if (IsReady)
        {
            IsActive = !_secondaryFlag;
        }
        if (_primaryFlag)
        {
            IsReady = !_primaryFlag;
        }
        _suffix = _body;
        _suffix = _body;
        if (IsActive)
        {
            IsActive = !IsActive;
        }
        Ratio = _scale / Ratio;
        // Each pass raises Counter by one and adds it to Tally. With Rank 2 and Counter 0, Tally
        // gains 1+2 = 3.
        for (int i = 0; i < Rank; i++)
        {
            Counter++;
            Tally += Counter;
        }
    }
    public void Step16()
    {
        // Limit is read through _limit, and the int product wraps on overflow in an unchecked
        // context.
        Experience = Points * Limit;
        Level = _limit * BaseCount;
        if (IsReady)
        {
            IsReady = !_tertiaryFlag;
        }
        // With Coins 9 and Score 4, Stamina becomes 2. A zero Score gives 0.
        Stamina = Score != 0 ? Coins / Score : 0;
        if (IsActive && IsActive)
        {
            _tertiaryFlag = !_tertiaryFlag;
        }
        if (_secondaryFlag)
        {
            IsActive = !_tertiaryFlag;
        }
        if (IsActive || _secondaryFlag)
        {
            _secondaryFlag = !_secondaryFlag;
        }
        _scale = Factor - _speed;
        if (_tertiaryFlag && _secondaryFlag)
        {
            _secondaryFlag = !_secondaryFlag;
        }
        _prefix = _prefix + _prefix;
    }
    public void Step17()
    {
        // With BaseCount 7 and Progress 2, Ammo becomes 3. A zero Progress gives 0.
        Ammo = Progress != 0 ? BaseCount / Progress : 0;
        if (_secondaryFlag)
        {
            IsActive = !IsReady;
        }
        if (_tertiaryFlag || _secondaryFlag)
        {
            _secondaryFlag = !_secondaryFlag;
        }
        if (IsActive && _secondaryFlag)
        {
            _primaryFlag = !_primaryFlag;
        }
        if (IsActive)
        {
            _primaryFlag = !IsActive;
        }
        CurrentRatio = Speed + _weight;
        Caption = _format + _prefix;
        Rank = Energy;
        Energy = Energy;
        // CurrentValue is Value. A zero Value gives infinity or NaN.
        _delta = _delta / CurrentValue;
        _format = _suffix;
        _prefix = _suffix;
    }
    public void Step18()
    {
        IsActive = _secondaryFlag && IsActive;
        _suffix = _suffix + _prefix;
        _format = _suffix;
        _body = _suffix;
        _body = _prefix + _suffix;
        // Streak gains the running _accumulator on each pass, so the totals depend on earlier
        // steps that raised _accumulator.
        for (int i = 0; i < Round; i++)
        {
            _accumulator++;
            Streak += _accumulator;
        }
        Amount = CurrentValue / _quotient;
        _prefix = string.Format(_format, Caption);
        // With Score 10 and Level 3, Level becomes 3. A zero Level stays 0.
        Level = Level != 0 ? Score / Level : 0;
        _format = _suffix + _format;
        _body = _prefix + _body;
    }
    public void Step19()
    {
        Caption = _prefix + _body;
        _product = Difference * Result;
        _speed = _speed;
        Speed = _speed;
        _speed = CurrentRatio;
        _offset = CurrentRatio;
        _prefix = _format + Caption;
        Result = _sum;
        Value = _sum;
        _accumulator = 67783;
        BaseCount = 2591;
        Progress = 20432;
        _sum = Result;
        _delta = Result;
        // TotalAmount reads Amount and CurrentValue reads Value, so this is Amount minus the _sum
        // just stored in Value.
        Result = TotalAmount - CurrentValue;
        // This writes _limit through the Limit property.
        Limit = Points - Ammo;
    }
    public void Step20()
    {
        _total = _interval - TotalAmount;
        _weight = _speed - CurrentRatio;
        _prefix = _format;
        Caption = _format;
        // A null _prefix becomes an empty template with _suffix as its argument.
        _body = string.Format(_prefix ?? string.Empty, _suffix);
        Difference = Value - Amount;
        _primaryFlag = _secondaryFlag && _primaryFlag;
        _body = _suffix + _format;
        _speed = CurrentRatio + Ratio;
        _format = string.Format(Caption ?? string.Empty, _format);
        // _speed here is CurrentRatio plus Ratio, which are the same field, so the divisor is
        // twice Ratio.
        CurrentRatio = _offset / _speed;
    }
    public void Step21()
    {
        _prefix = _body;
        _suffix = _body;
        // A zero Divisor gives 0. Otherwise _accumulator is divided with truncation.
        Stage = Divisor != 0 ? _accumulator / Divisor : 0;
        CurrentValue = Value / Difference;
        IsActive = _tertiaryFlag && IsReady;
        Multiplier = Capacity + Counter;
        _weight = _offset - _offset;
        _format = string.Format(_suffix ?? string.Empty, _format);
        _suffix = string.Format(Caption ?? string.Empty, _prefix);
        _body = string.Format(_suffix, Caption);
        if (_primaryFlag || IsReady)
        {
            IsReady = !IsReady;
        }
    }
    public void Step22()
    {
        if (_secondaryFlag)
        {
            _tertiaryFlag = !_tertiaryFlag;
        }
        TotalAmount = Result / _quotient;
        Progress = Round;
        Progress = Round;
        if (_primaryFlag && _tertiaryFlag)
        {
            _secondaryFlag = !_secondaryFlag;
        }
        _suffix = _prefix + _suffix;
        TotalAmount = _total + _interval;
        Stage = Score;
        Capacity = Score;
        _prefix = string.Format(_prefix ?? string.Empty, Caption);
        Result = Value + _sum;
        Speed = CurrentRatio / Ratio;
    }
    public void Step23()
    {
        Amount = Result;
        _product = Result;
        Ratio = 775;
        _weight = 6364;
        Factor = 852;
        _prefix = Caption;
        _prefix = Caption;
        // _primaryFlag is set when either IsReady or IsActive is set.
        _primaryFlag = IsReady || IsActive;
        Round = StepCount != 0 ? Coins / StepCount : 0;
        Health = 40204;
        Experience = 87266;
        Round = 52060;
        Ratio = _scale - _speed;
        _prefix = _format + _prefix;
        Ratio = CurrentRatio + _offset;
        _offset = 3436;
        Factor = 3796;
        _offset = 4614;
    }
    public void Step24()
    {
        _body = _body + _suffix;
        _weight = _scale - _speed;
        Caption = _format + _suffix;
        _product = _product + Difference;
        _prefix = _prefix + _suffix;
        _offset = _offset + Factor;
        // Counter and StepCount both take Combo. StepCount sets the loop bound for Step02.
        Counter = Combo;
        StepCount = Combo;
        _scale = _scale - Ratio;
        _format = Caption;
        _body = Caption;
        // _tertiaryFlag flips only when _primaryFlag and IsReady are both set.
        if (_primaryFlag && IsReady)
        {
            _tertiaryFlag = !_tertiaryFlag;
        }
    }
    public void Step25()
    {
        // Speed reads _speed, so this yields 0 for any finite speed, and Ratio becomes 0 through
        // its alias.
        CurrentRatio = _speed - Speed;
        IsReady = _secondaryFlag || _tertiaryFlag;
        _primaryFlag = _secondaryFlag || IsReady;
        Combo = Divisor - _baseCount;
        Amount = _product + _product;
        Stamina = Ammo + Limit;
        _speed = _scale / _speed;
        _offset = Speed - Factor;
        _baseCount = 17817;
        Stamina = 27302;
        Energy = 19877;
        // When _primaryFlag is set it is cleared, so the method never leaves it true.
        if (_primaryFlag || _primaryFlag)
        {
            _primaryFlag = !_primaryFlag;
        }
    }
    public void Step26()
    {
        Result = Difference / Difference;
        _weight = _weight * Factor;
        _speed = Factor / Factor;
        _interval = _delta + _product;
        Caption = _suffix;
        _prefix = _suffix;
        // StepCount, and with it the Step02 loop count, becomes Progress minus Level. A negative
        // result makes Step02 skip its loop.
        StepCount = Progress - Level;
        _prefix = _prefix;
        Caption = _prefix;
        // Value is set to zero by some steps, and a zero Value here gives infinity or NaN.
        _quotient = _interval / Value;
        _weight = _weight / Speed;
        if (_primaryFlag || _secondaryFlag)
        {
            _secondaryFlag = !_secondaryFlag;
        }
    }
    public void Step27()
    {
        if (_secondaryFlag && _tertiaryFlag)
        {
            _primaryFlag = !_primaryFlag;
        }
        // Limit is read through _limit.
        Score = Ammo - Limit;
        _primaryFlag = _tertiaryFlag && _secondaryFlag;
        Bonus = Combo - Progress;
        // When either _primaryFlag or IsActive is set, IsActive is flipped.
        if (_primaryFlag || IsActive)
        {
            IsActive = !IsActive;
        }
        Caption = _format + Caption;
        _total = TotalAmount + Amount;
        _weight = _weight * Factor;
        _quotient = Value / Result;
        // _primaryFlag is overwritten with the negation of _secondaryFlag only when IsReady is
        // set.
        if (IsReady)
        {
            _primaryFlag = !_secondaryFlag;
        }
    }
    public void Step28()
    {
        _weight = _weight;
        _offset = _weight;
        _weight = Factor / _scale;
        // Each pass raises Gems and adds it to Energy. With Limit 2 and Gems 0, Energy gains 1+2 =
        // 3.
        for (int i = 0; i < Limit; i++)
        {
            Gems++;
            Energy += Gems;
        }
        _speed = _offset - Factor;
        _scale = Speed;
        CurrentRatio = Speed;
        // Counter continues from its current value and feeds _accumulator, which Step09 and Step18
        // also read.
        for (int j = 0; j < BaseCount; j++)
        {
            Counter++;
            _accumulator += Counter;
        }
        Value = Value / _product;
        _body = _format;
        _format = _format;
        _primaryFlag = IsActive || _secondaryFlag;
        Amount = Amount * _total;
    }
    public void Step29()
    {
        Bonus = 81064;
        Coins = 37189;
        Stage = 48896;
        // Progress is multiplied by Tally with wrapping int arithmetic.
        Progress = Tally * Progress;
        _speed = 8734;
        _scale = 9243;
        _scale = 3911;
        // The assignment runs only when _primaryFlag is set.
        if (_primaryFlag)
        {
            _secondaryFlag = !_tertiaryFlag;
        }
        _prefix = string.Format(_format ?? string.Empty, _suffix);
        _limit = Stage - Lives;
        Value = _total;
        _sum = _total;
        // _sum now holds _total, so Result becomes _total times the previous Result.
        Result = _sum * Result;
        Caption = _prefix;
        _body = _prefix;
        TotalAmount = _total;
        Difference = _total;
    }
    public void Step30()
    {
        Energy = Stamina;
        Health = Stamina;
        _product = _sum * _total;
        Caption = string.Format(Caption ?? string.Empty, _prefix);
        if (_primaryFlag || _secondaryFlag)
        {
            _secondaryFlag = !_secondaryFlag;
        }
        Limit = Score * Combo;
        Speed = Ratio * _offset;
        _delta = _interval - _sum;
        // A value minus itself is 0 for any finite _speed.
        _speed = _speed - _speed;
        Ratio = CurrentRatio * _offset;
        // Once _tertiaryFlag or _secondaryFlag is set, _tertiaryFlag ends true.
        _tertiaryFlag = _tertiaryFlag || _secondaryFlag;
    }
}
