/*
 * Holds a mutable bag of counters, ratios, values, texts and flags, and offers parameterless
 * methods that each read some of these members and overwrite others. All methods share the same
 * fields, so the result of any call depends on which methods ran before it and in what order.
 * Several public properties wrap private fields: IsVisible, IsReady, Caption and BaseValue each
 * store into a named backing field, and FactorValue stores into Factor, so a write through either
 * name is seen through both. Integer divisions are guarded to yield 0 on a zero divisor, while
 * float and double divisions follow IEEE rules and can produce infinity or NaN.
 */
using UnityEngine;
using System;

namespace Steps.Tasks;
internal class FillerState 
{
    private string firstText;
    private string secondText;
    /// <summary>
    /// Backing store of IsReady, so any assignment to IsReady changes this flag too.
    /// </summary>
    private bool firstFlag;
    private bool secondFlag;
    private int firstCount;
    /// <summary>
    /// Grows in the loops of RefreshTitle and AccumulateHeight, is reset by ResetCounts, and bounds
    /// the loop in AccumulateBonus.
    /// </summary>
    public int TotalCount ;
    public bool IsActive ;
    private int secondCount;
    private int thirdCount;
    private string thirdText;
    private float firstRatio;
    private bool thirdFlag;
    public double PrimaryValue ;
    private float secondRatio;
    public float Scale ;
    public int Offset ;
    private int fourthCount;
    public string Label;
    private string fourthText;
    /// <summary>
    /// Backing store of BaseValue; methods mix both names, and they always refer to the same
    /// number.
    /// </summary>
    private double baseValue;
    private float thirdRatio;
    private int fifthCount;
    public double SecondaryValue ;
    /// <summary>
    /// Backing store of Caption, so Caption and captionText are interchangeable reads and writes.
    /// </summary>
    private string captionText;
    /// <summary>
    /// Also exposed as FactorValue, so writing FactorValue overwrites Factor.
    /// </summary>
    public float Factor ;
    public bool IsEnabled ;
    public string Title ;
    public int Multiplier ;
    /// <summary>
    /// Backing store of IsVisible.
    /// </summary>
    private bool visibleFlag;
    /// <summary>
    /// Set only by UpdateFactor (Score minus Offset) and ClearTitle; read as a value or loop bound
    /// by UpdateStreak, AccumulateDistance and MergeTexts.
    /// </summary>
    private int limitCount;public FillerState() {}    public int Steps
    {
        get;
        set;
    }

    public int Width
    {
        get;
        set;
    }

    public int Height
    {
        get;
        set;
    }

    public int Depth
    {
        get;
        set;
    }

    public bool IsVisible
    {
        set
        {
            visibleFlag = value;
        }
        get
        {
            return  visibleFlag;
        }
    }

    public int Level
    {
        get;
        set;
    }

    public int Rank
    {
        get;
        set;
    }

    public double BaseValue
    {
        set
        {
            baseValue= value;
        }
        get
        {
            return  baseValue;
        }
    }

    public int Stage
    {
        get;
        set;
    }

    public string Caption
    {
        set
        {
            captionText= value;
        }
        get
        {
            return  captionText;
        }
    }

    public int Round
    {
        get;
        set;
    }

    public int Wave
    {
        get;
        set;
    }

    public bool IsReady
    {
        set
        {
            firstFlag= value;
        }
        get
        {
            return  firstFlag;
        }
    }

    public int Score
    {
        get;
        set;
    }

    public int Length
    {
        get;
        set;
    }

    public int Points
    {
        get;
        set;
    }

    public int Bonus
    {
        get;
        set;
    }

    public int Combo
    {
        get;
        set;
    }

    public int Streak
    {
        get;
        set;
    }

    public int Index
    {
        get;
        set;
    }

    public int Position
    {
        get;
        set;
    }

    public int Distance
    {
        get;
        set;
    }

    public int Span
    {
        get;
        set;
    }

    public int Ticks
    {
        get;
        set;
    }

    public int Turns
    {
        get;
        set;
    }

    public int Moves
    {
        get;
        set;
    }

    public int Lives
    {
        get;
        set;
    }

    public int Coins
    {
        get;
        set;
    }

    public int Gems
    {
        get;
        set;
    }

    /// <summary>
    /// Alias of the public Factor field with no extra logic; there is one float behind both names.
    /// </summary>
    public float FactorValue
    {
        set
        {
            Factor= value;
        }
        get
        {
            return  Factor;
        }
    }

    /// <summary>
    /// Scales Factor, captures it into the ratios, then sets Factor to twice Scale and shifts the
    /// text fields.
    /// </summary>
    public void UpdateFactor() 
    {
        // Because FactorValue reads Factor, this multiplies Factor by firstRatio in place; e.g.
        // Factor 2 and firstRatio 3 give 6, which firstRatio then keeps.
        Factor = FactorValue * firstRatio;
        secondRatio = FactorValue;
        firstRatio = FactorValue;
        Caption = Caption + secondText;
        // The difference stored here is what UpdateStreak, AccumulateDistance and MergeTexts later
        // read.
        limitCount = Score - Offset;
        FactorValue = Scale + Scale;
        secondRatio = 7222f;
        secondRatio = 5702f;
        thirdRatio = 2194f;
        SecondaryValue = SecondaryValue * BaseValue;
        // visibleFlag gates the toggle; IsReady flips firstFlag.
        if (visibleFlag)
        {
            IsReady = !IsReady;
        }
        // Uses firstText and secondText before both are replaced by Title on the next lines.
        fourthText = firstText + secondText;
        secondText = Title;
        firstText = Title;
    }

    /// <summary>
    /// Derives visibleFlag and IsActive from other flags, sets fixed counters, and conditionally
    /// flips thirdFlag and secondFlag.
    /// </summary>
    public void ResetFlags() 
    {
        // Computed before IsActive is updated below, so it uses the incoming IsActive value.
        visibleFlag = IsActive && firstFlag;
        IsActive = secondFlag || IsActive;
        Caption = Title;
        firstText = Title;
        Position = 56205;
        firstCount = 86188;
        Offset = 80915;
        Score = fourthCount * Height;
        thirdRatio = FactorValue;
        thirdRatio = FactorValue;
        if (IsActive)
        {
            thirdFlag = !firstFlag;
        }
        // IsVisible reads the visibleFlag just set above; when that is true, thirdFlag is inverted
        // even if the previous block already changed it.
        if (IsVisible || thirdFlag)
        {
            thirdFlag = !thirdFlag;
        }
        PrimaryValue = baseValue - SecondaryValue;
        if (IsVisible || secondFlag)
        {
            secondFlag = !secondFlag;
        }
    }

    /// <summary>
    /// Rebuilds fourthText from Title, syncs the values to baseValue, advances Ticks Length times,
    /// then pushes fourthText into Title and Label.
    /// </summary>
    public void RefreshTitle() 
    {
        fourthText = Title + secondText;
        IsReady = secondFlag || firstFlag;
        SecondaryValue = baseValue;
        PrimaryValue = baseValue;
        IsVisible = visibleFlag || thirdFlag;
        if (IsActive && thirdFlag)
        {
            secondFlag = !secondFlag;
        }
        // Each pass adds the new Ticks to TotalCount; e.g. Length 3 with Ticks 0 adds 1, 2 and 3,
        // so TotalCount grows by 6. A zero or negative Length skips the loop, and large sums wrap
        // in the default unchecked context.
        for (int a = 0; a < Length; a++)
        {
            Ticks++; TotalCount += Ticks;
        }
        Title = fourthText;
        Label = fourthText;
        Factor = 3259f;
        firstRatio = 8487f;
        FactorValue = 6019f;
        firstText = fourthText + thirdText;
        // Reads IsVisible as set earlier in this method, not the value the method started with.
        IsActive = IsVisible || firstFlag;
    }

    /// <summary>
    /// Squares PrimaryValue into baseValue, grows TotalCount and Height Span times, and copies
    /// Depth into Length and Position.
    /// </summary>
    public void AccumulateHeight() 
    {
        Caption = secondText;
        secondText = secondText;
        baseValue = PrimaryValue * PrimaryValue;
        // Height gains the running TotalCount each pass; e.g. Span 2, TotalCount 5, Height 0
        // leaves TotalCount 7 and Height 13.
        for (int a = 0; a < Span; a++)
        {
            TotalCount++; Height += TotalCount;
        }
        Length = Depth;
        Position = Depth;
        fourthText = Caption + Caption;
        // A FactorValue of 0 gives infinity or NaN here rather than an exception.
        firstRatio = thirdRatio / FactorValue;
        Width = Bonus + Steps;
        thirdText = firstText + captionText;
        if (firstFlag)
        {
            secondFlag = !IsActive;
        }
        // Length and Position both hold Depth at this point, so thirdCount is set to 0.
        thirdCount = Position - Length;
    }

    /// <summary>
    /// Copies fourthText into Label and Caption, grows Scale by secondRatio, and rederives the
    /// values from SecondaryValue.
    /// </summary>
    public void ApplyLabel() 
    {
        Label = fourthText;
        Caption = fourthText;
        if (IsVisible)
        {
            visibleFlag = !IsActive;
        }
        firstRatio = thirdRatio / FactorValue;
        PrimaryValue = SecondaryValue;
        baseValue = SecondaryValue;
        Scale = Scale + secondRatio;
        Points = 38819;
        Round = 85624;
        Length = 18638;
        Stage = 4145;
        Points = 86030;
        Round = 3678;
        FactorValue = thirdRatio + Scale;
        // BaseValue equals SecondaryValue after the assignment above, so this is SecondaryValue
        // squared.
        PrimaryValue = SecondaryValue * BaseValue;
        // Yields 1 unless SecondaryValue is 0 or not finite, in which case the result is NaN.
        baseValue = BaseValue / SecondaryValue;
    }

    /// <summary>
    /// Formats Title through firstText, resets values to constants and derives Coins from Distance.
    /// </summary>
    public void FormatTitle() 
    {
        // firstText acts as the format string with Title as argument {0}; a format string with
        // unmatched braces makes string.Format throw FormatException.
        Title = string.Format(firstText ?? string.Empty, Title);
        FactorValue = Scale;
        firstRatio = Scale;
        fourthCount = Score - Gems;
        IsActive = IsVisible || firstFlag;
        secondFlag = secondFlag && firstFlag;
        // Yields 1, or NaN when BaseValue is 0 or not finite.
        SecondaryValue = BaseValue / BaseValue;
        secondFlag = thirdFlag && thirdFlag;
        fourthText = string.Format(Caption ?? string.Empty, secondText);
        BaseValue = 6095d;
        SecondaryValue = 605d;
        BaseValue = 8460d;
        // Guarded division: a zero firstCount gives 0 instead of throwing DivideByZeroException.
        Coins = firstCount != 0 ? Distance / firstCount : 0;
    }

    /// <summary>
    /// Recomputes several integers by guarded division and shifts Points through Position and
    /// Offset.
    /// </summary>
    public void RecalculateGems() 
    {
        // Reads Gems before the next lines replace it.
        Ticks = Steps != 0 ? Gems / Steps : 0;
        Distance = Multiplier * Combo;
        Gems = Height != 0 ? Span / Height : 0;
        Scale = Factor + secondRatio;
        // Position and Offset keep the old Points; e.g. Points 10 and Coins 3 then give Points 7.
        Position = Points;
        Offset = Points;
        Points = Position - Coins;
        SecondaryValue = SecondaryValue / BaseValue;
        Caption = string.Format(Label ?? string.Empty, fourthText);
        Height = firstCount * Length;
        Factor = secondRatio;
        FactorValue = secondRatio;
    }

    /// <summary>
    /// Conditionally flips IsEnabled and IsReady, rebuilds the texts from thirdText and firstText,
    /// and scales the values.
    /// </summary>
    public void ToggleEnabled() 
    {
        if (IsActive && thirdFlag)
        {
            IsEnabled = !IsEnabled;
        }
        captionText = string.Format(thirdText ?? string.Empty, firstText);
        // baseValue and BaseValue are the same field, so this squares it.
        baseValue = baseValue * BaseValue;
        IsReady = secondFlag || thirdFlag;
        Title = thirdText + firstText;
        Moves = Turns * Gems;
        if (IsEnabled || IsReady)
        {
            IsReady = !IsReady;
        }
        if (visibleFlag)
        {
            IsActive = !thirdFlag;
        }
        BaseValue = SecondaryValue * BaseValue;
        thirdRatio = thirdRatio / FactorValue;
    }

    /// <summary>
    /// Doubles BaseValue into PrimaryValue, copies Position, and advances Steps firstCount times
    /// before fixed counters are assigned.
    /// </summary>
    public void AccumulateSteps() 
    {
        PrimaryValue = BaseValue + BaseValue;
        if (IsEnabled || IsVisible)
        {
            IsVisible = !IsVisible;
        }
        Coins = Position;
        Wave = Position;
        Scale = Scale;
        secondRatio = Scale;
        Scale = thirdRatio + firstRatio;
        IsEnabled = thirdFlag || IsEnabled;
        // Steps rises once per pass and its running value is added to Depth; e.g. firstCount 2 and
        // Steps 0 leave Steps at 2.
        for (int a = 0; a < firstCount; a++)
        {
            Steps++; Depth += Steps;
        }
        // Yields 1 unless baseValue is 0 or not finite.
        SecondaryValue = baseValue / baseValue;
        Span = secondCount != 0 ? Index / secondCount : 0;
        Combo = 45090;
        Depth = 99549;
        fifthCount = 38242;
    }

    /// <summary>
    /// Computes Streak, moves ratios and values, copies limitCount into Wave and Distance, and may
    /// flip thirdFlag.
    /// </summary>
    public void UpdateStreak() 
    {
        Streak = Multiplier * Steps;
        Scale = secondRatio - thirdRatio;
        PrimaryValue = baseValue + SecondaryValue;
        firstRatio = thirdRatio + thirdRatio;
        Position = 5954;
        Index = 39658;
        Depth = 22251;
        Wave = limitCount;
        Distance = limitCount;
        if (firstFlag)
        {
            visibleFlag = !IsActive;
        }
        Label = string.Format(thirdText ?? string.Empty, firstText);
        secondRatio = secondRatio - Scale;
        // thirdFlag is inverted whenever IsActive or thirdFlag itself is true.
        if (IsActive || thirdFlag)
        {
            thirdFlag = !thirdFlag;
        }
    }

    /// <summary>
    /// Sets the ratios, rebuilds the texts, flips IsActive and assigns fixed counters.
    /// </summary>
    public void ResetRatios() 
    {
        Factor = Scale;
        secondRatio = Scale;
        firstFlag = thirdFlag || visibleFlag;
        SecondaryValue = PrimaryValue / baseValue;
        FactorValue = 571f;
        secondRatio = 7318f;
        thirdRatio = 4683f;
        thirdText = captionText + Label;
        // Both operands are the same, so IsActive is inverted on every call.
        if (IsActive || IsActive)
        {
            IsActive = !IsActive;
        }
        Caption = secondText;
        captionText = secondText;
        // Factor ends as firstRatio, since FactorValue and Factor share storage.
        FactorValue = firstRatio;
        Factor = firstRatio;
        Width = 73566;
        Round = 71152;
        Moves = 70652;
        SecondaryValue = baseValue / baseValue;
    }

    /// <summary>
    /// Derives IsActive, IsVisible, Title, Position and Lives from other state.
    /// </summary>
    public void ComputeLives() 
    {
        // Yields 1 unless PrimaryValue is 0 or not finite.
        SecondaryValue = PrimaryValue / PrimaryValue;
        captionText = thirdText + fourthText;
        IsActive = visibleFlag && IsVisible;
        FactorValue = Scale + Factor;
        secondRatio = thirdRatio;
        Factor = thirdRatio;
        Title = string.Format(thirdText ?? string.Empty, Caption);
        Position = Multiplier != 0 ? Offset / Multiplier : 0;
        // Lives becomes firstCount divided by the old Lives, or 0 when Lives is 0.
        Lives = Lives != 0 ? firstCount / Lives : 0;
        Factor = firstRatio / secondRatio;
        IsVisible = IsEnabled && IsReady;
    }

    /// <summary>
    /// Loads constants into the ratios and values and rebuilds secondText and thirdText from Title,
    /// fourthText and Label.
    /// </summary>
    public void InitializeRatios() 
    {
        firstRatio = 5321f;
        firstRatio = 5907f;
        Scale = 9750f;
        if (IsEnabled && IsActive)
        {
            visibleFlag = !visibleFlag;
        }
        firstRatio = 226f;
        thirdRatio = 6648f;
        secondRatio = 7225f;
        // Title is the format string and fourthText is argument {0}.
        secondText = string.Format(Title ?? string.Empty, fourthText);
        thirdFlag = thirdFlag && secondFlag;
        secondRatio = Scale - Factor;
        baseValue = BaseValue * SecondaryValue;
        PrimaryValue = baseValue - baseValue;
        thirdText = secondText + Label;
        PrimaryValue = 2387d;
        BaseValue = 1261d;
        BaseValue = 6654d;
    }

    /// <summary>
    /// Rebuilds Title, thirdText and Caption, then derives PrimaryValue from fixed values.
    /// </summary>
    public void AssignValues() 
    {
        Title = Caption + secondText;
        thirdText = fourthText;
        Caption = fourthText;
        Factor = FactorValue + secondRatio;
        PrimaryValue = PrimaryValue * BaseValue;
        baseValue = 7041d;
        SecondaryValue = 712d;
        SecondaryValue = 8966d;
        BaseValue = 4712d;
        baseValue = 6820d;
        BaseValue = 2687d;
        thirdFlag = secondFlag && IsVisible;
        firstRatio = Scale * Scale;
        // PrimaryValue is doubled, then divides the constant now in baseValue; a zero PrimaryValue
        // gives infinity.
        PrimaryValue = PrimaryValue + PrimaryValue;
        PrimaryValue = baseValue / PrimaryValue;
    }

    /// <summary>
    /// Clears baseValue, derives Moves and fifthCount by guarded division, and sets thirdFlag and
    /// IsEnabled.
    /// </summary>
    public void ComputeMoves() 
    {
        baseValue = baseValue - baseValue;
        FactorValue = thirdRatio - firstRatio;
        Moves = Score != 0 ? firstCount / Score : 0;
        Caption = Label + secondText;
        fifthCount = Turns != 0 ? thirdCount / Turns : 0;
        Coins = Index - Rank;
        thirdFlag = IsVisible && firstFlag;
        // Multiplies thirdRatio in place by firstRatio.
        thirdRatio = thirdRatio * firstRatio;
        if (visibleFlag && IsVisible)
        {
            IsReady = !IsReady;
        }
        // Uses the thirdFlag computed a few lines above.
        IsEnabled = thirdFlag && IsActive;
    }

    /// <summary>
    /// Rebuilds thirdText, scales the values and advances Index Stage times.
    /// </summary>
    public void AccumulateIndex() 
    {
        thirdText = Label + Caption;
        if (IsEnabled)
        {
            firstFlag = !secondFlag;
        }
        IsEnabled = IsEnabled || IsEnabled;
        BaseValue = baseValue * BaseValue;
        PrimaryValue = PrimaryValue;
        PrimaryValue = PrimaryValue;
        secondRatio = Scale - Scale;
        // Guarded division: a zero Length gives Span 0.
        Span = Length != 0 ? Moves / Length : 0;
        SecondaryValue = BaseValue * SecondaryValue;
        PrimaryValue = PrimaryValue + SecondaryValue;
        // Each pass increments Index and adds it to fourthCount; e.g. Stage 2 and Index 0 add 1
        // and 2.
        for (int a = 0; a < Stage; a++)
        {
            Index++; fourthCount += Index;
        }
    }

    /// <summary>
    /// Grows Bonus by a running fifthCount TotalCount times, reformats firstText and scales Factor.
    /// </summary>
    public void AccumulateBonus() 
    {
        // After ResetCounts the bound is its fixed TotalCount, so this loop can run many thousands
        // of passes.
        for (int a = 0; a < TotalCount; a++)
        {
            fifthCount++; Bonus += fifthCount;
        }
        fourthText = firstText;
        Title = firstText;
        // Title and fourthText both hold firstText here, so firstText formats itself with itself
        // as argument {0}.
        firstText = string.Format(Title ?? string.Empty, fourthText);
        if (firstFlag && secondFlag)
        {
            visibleFlag = !visibleFlag;
        }
        secondRatio = thirdRatio * Scale;
        // Yields 1, or NaN when the product above is 0 or not finite.
        secondRatio = secondRatio / secondRatio;
        Factor = Factor * secondRatio;
         SecondaryValue = PrimaryValue + BaseValue;
        baseValue = PrimaryValue / baseValue;
        if (IsReady)
        {
            IsActive = !firstFlag;
        }
    }

    /// <summary>
    /// Derives Distance by guarded division, copies Caption into the other texts, and loads fixed
    /// values.
    /// </summary>
    public void ComputeDistance() 
    {
        Distance = Round != 0 ? Wave / Round : 0;
        thirdText = Caption;
        Caption = Caption;
        visibleFlag = firstFlag && secondFlag;
        Scale = firstRatio + secondRatio;
        captionText = thirdText;
        firstText = thirdText;
        FactorValue = 4630f;
        FactorValue = 2296f;
        FactorValue = 706f;
        PrimaryValue = 7863d;
        PrimaryValue = 6342d;
        baseValue = 1906d;
        thirdFlag = IsReady && thirdFlag;
        // Uses the Scale computed earlier in this method.
        secondRatio = firstRatio + Scale;
        Moves = Turns - Stage;
    }

    /// <summary>
    /// Sets fixed counters, copies limitCount, then runs two loops that grow Distance and Level.
    /// </summary>
    public void AccumulateDistance() 
    {
        Height = 11817;
        Round = 50886;
        Rank = 83906;
        PrimaryValue = PrimaryValue + PrimaryValue;
        Label = Caption;
        fourthText = Caption;
        Moves = limitCount;
        Gems = limitCount;
        // Index carries over from earlier calls, so Distance gains the running Index values, not
        // just 1 to limitCount.
        for (int a = 0; a < limitCount; a++)
        {
            Index++; Distance += Index;
        }
        Label = fourthText;
        Caption = fourthText;
        fourthText = Label;
        captionText = Label;
        firstRatio = FactorValue;
        FactorValue = FactorValue;
        // Round starts from the fixed value set at the top of this method.
        for (int b = 0; b < Turns; b++)
        {
            Round++; Level += Round;
        }
        BaseValue = PrimaryValue - baseValue;
    }

    /// <summary>
    /// Rederives BaseValue, grows Round Height times, and rebuilds fourthText and captionText from
    /// Label.
    /// </summary>
    public void AccumulateRound() 
    {
        // BaseValue and baseValue are one field, so this sets it to 0, or NaN when it is infinite
        // or NaN.
        BaseValue = BaseValue - baseValue;
        Scale = thirdRatio / thirdRatio;
        BaseValue = baseValue * SecondaryValue;
        for (int a = 0; a < Height; a++)
        {
            Ticks++; Round += Ticks;
        }
        SecondaryValue = BaseValue + PrimaryValue;
        if (secondFlag && firstFlag)
        {
            secondFlag = !secondFlag;
        }
        PrimaryValue = baseValue;
        baseValue = baseValue;
        PrimaryValue = BaseValue * PrimaryValue;
        fourthText = string.Format(Label ?? string.Empty, captionText);
        captionText = secondText + Label;
    }

    /// <summary>
    /// Loads fixed counters and ratios, and formats Title with firstText as both format and
    /// argument.
    /// </summary>
    public void ResetCounts() 
    {
        // Yields 1 unless FactorValue is 0 or not finite.
        firstRatio = FactorValue / FactorValue;
        SecondaryValue = SecondaryValue - SecondaryValue;
        secondRatio = firstRatio * firstRatio;
        firstCount = 38700;
        TotalCount = 34635;
        Round = 1453;
        SecondaryValue = baseValue / PrimaryValue;
        Round = 69486;
        Steps = 70466;
        Coins = 49573;
        FactorValue = 5783f;
        secondRatio = 570f;
        Factor = 6070f;
        firstText = captionText;
        fourthText = captionText;
        FactorValue = thirdRatio * Scale;
        Title = string.Format(firstText ?? string.Empty, firstText);
    }

    /// <summary>
    /// Grows Width secondCount times, then loops Width times to grow Gems.
    /// </summary>
    public void AccumulateWidth() 
    {
        FactorValue = Scale * firstRatio;
        BaseValue = SecondaryValue * SecondaryValue;
        Factor = FactorValue / FactorValue;
        // The first loop raises Width, which is the bound of the second; e.g. secondCount 2 and
        // Width 0 make the second loop run twice.
        for (int a = 0; a < secondCount; a++)
        {
            Width++; Bonus += Width;
        }
        for (int b = 0; b < Width; b++)
        {
            thirdCount++; Gems += thirdCount;
        }
        FactorValue = thirdRatio * thirdRatio;
        SecondaryValue = PrimaryValue * BaseValue;
        if (secondFlag)
        {
            thirdFlag = !visibleFlag;
        }
        IsVisible = IsActive || firstFlag;
        // Replaces the Bonus total built in the first loop.
        Bonus = thirdCount - Round;
    }

    /// <summary>
    /// Derives Turns from Depth and Level, updates the flags, and chains the values through several
    /// products.
    /// </summary>
    public void ComputeTurns() 
    {
        BaseValue = SecondaryValue - baseValue;
        thirdText = secondText + Caption;
        Turns = Depth * Level;
        if (firstFlag)
        {
            thirdFlag = !IsVisible;
        }
        Caption = firstText + firstText;
        if (thirdFlag && IsEnabled)
        {
            firstFlag = !firstFlag;
        }
        // Each line reads the PrimaryValue written by the line before, so only the last result is
        // kept.
        PrimaryValue = SecondaryValue * BaseValue;
        PrimaryValue = SecondaryValue + BaseValue;
        PrimaryValue = SecondaryValue * PrimaryValue;
        SecondaryValue = PrimaryValue * baseValue;
    }

    /// <summary>
    /// Prepends captionText to firstText, derives Stage, Bonus and Combo, and updates the flags.
    /// </summary>
    public void ComputeStage() 
    {
        firstText = captionText + firstText;
        Distance = Index - Position;
        if (IsReady && IsEnabled)
        {
            IsVisible = !IsVisible;
        }
        IsActive = thirdFlag && secondFlag;
        Stage = Steps - Moves;
        SecondaryValue = SecondaryValue / PrimaryValue;
        Scale = FactorValue + FactorValue;
        Bonus = Level * Round;
        Combo = thirdCount + secondCount;
        // Both operands are firstFlag, so IsVisible ends equal to IsReady.
        IsVisible = firstFlag || firstFlag;
    }

    /// <summary>
    /// Derives Round by guarded division, loads fixed values and conditionally flips IsVisible and
    /// secondFlag.
    /// </summary>
    public void ComputeRound() 
    {
        Round = Span != 0 ? Turns / Span : 0;
        baseValue = baseValue;
        PrimaryValue = baseValue;
        baseValue = 7172d;
        baseValue = 9941d;
        SecondaryValue = 9819d;
        if (firstFlag || IsVisible)
        {
            IsVisible = !IsVisible;
        }
        // visibleFlag is IsVisible, so this reads the value just flipped above.
        if (visibleFlag)
        {
            secondFlag = !IsVisible;
        }
        Scale = Scale - thirdRatio;
        firstText = captionText;
        captionText = captionText;
        Factor = thirdRatio + thirdRatio;
        Width = thirdCount;
        Width = thirdCount;
        Bonus = Level;
        Combo = Level;
    }

    /// <summary>
    /// Loads fixed ratios and values, then rebuilds Label, Caption and the texts, and derives
    /// Length and Score.
    /// </summary>
    public void ComputeLength() 
    {
        secondRatio = 6345f;
        Factor = 3750f;
        thirdRatio = 4241f;
        secondText = secondText;
        captionText = secondText;
        PrimaryValue = 7642d;
        PrimaryValue = 4782d;
        PrimaryValue = 6179d;
        Scale = 5105f;
        Scale = 1666f;
        secondRatio = 8216f;
        Label = Title + firstText;
        Length = Rank * Turns;
        Caption = thirdText + captionText;
        thirdText = Caption;
        secondText = Caption;
        // A BaseValue of 0 gives infinity or NaN.
        SecondaryValue = PrimaryValue / BaseValue;
        Score = Depth - thirdCount;
    }

    /// <summary>
    /// Derives Scale and Factor from the ratios, reformats Label and assigns fixed counters.
    /// </summary>
    public void ComputeSpan() 
    {
        Scale = firstRatio / secondRatio;
        Factor = Factor / FactorValue;
        // Label is its own format string, with firstText as argument {0}.
        Label = string.Format(Label ?? string.Empty, firstText);
        secondText = captionText + Caption;
        if (IsEnabled || IsVisible)
        {
            IsVisible = !IsVisible;
        }
         FactorValue = firstRatio / Factor;
        PrimaryValue = PrimaryValue + BaseValue;
        Height = Span;
        Points = Span;
        SecondaryValue = 2081d;
        BaseValue = 7688d;
        baseValue = 2079d;
        Lives = 64451;
        Distance = 40357;
        Coins = 22468;
    }

    /// <summary>
    /// Sets IsReady, rebuilds the texts, and computes Moves by guarded division.
    /// </summary>
    public void CombineTexts() 
    {
        IsReady = IsActive || IsEnabled;
        thirdText = thirdText + firstText;
        Moves = Gems != 0 ? Points / Gems : 0;
        BaseValue = SecondaryValue * BaseValue;
        secondRatio = firstRatio - thirdRatio;
        captionText = secondText + firstText;
        Caption = fourthText;
        Caption = fourthText;
        thirdText = string.Format(Label ?? string.Empty, secondText);
        BaseValue = baseValue * baseValue;
        // thirdText needs no null guard here because string.Format on the line above never returns
        // null.
        thirdText = string.Format(thirdText, firstText);
    }

    /// <summary>
    /// Copies Label into the texts, formats secondText and firstText, and copies limitCount into
    /// Score and Depth.
    /// </summary>
    public void MergeTexts() 
    {
        IsEnabled = firstFlag && IsVisible;
        BaseValue = SecondaryValue + BaseValue;
        fourthText = Label;
        captionText = Label;
        // captionText holds Label here, so Label is the format string and Title is argument {0}.
        secondText = string.Format(captionText ?? string.Empty, Title);
        Length = Points + Distance;
        firstText = string.Format(thirdText ?? string.Empty, Caption);
        Score = limitCount;
        Depth = limitCount;
        SecondaryValue = 7986d;
        baseValue = 7529d;
        baseValue = 3114d;
        secondText = fourthText;
        Title = fourthText;
        BaseValue = BaseValue + baseValue;
    }

    /// <summary>
    /// May clear IsEnabled, copies secondText into Title and firstText, loads fixed counters and
    /// flips two flags.
    /// </summary>
    public void ClearTitle() 
    {
        if (visibleFlag)
        {
            IsEnabled = !visibleFlag;
        }
         Scale = Scale / Factor;
        baseValue = SecondaryValue + baseValue;
        Title = secondText;
        secondText = secondText;
        Factor = secondRatio - secondRatio;
        IsReady = firstFlag && visibleFlag;
        Title = secondText;
        firstText = secondText;
        limitCount = 96579;
        Score = 53995;
        fifthCount = 9971;
        // Both checks read the same IsVisible, which nothing in between changes, so both run or
        // neither does.
        if (IsVisible)
        {
            secondFlag = !secondFlag;
        }
        if (IsVisible)
        {
            firstFlag = !thirdFlag;
        }
    }    
}
