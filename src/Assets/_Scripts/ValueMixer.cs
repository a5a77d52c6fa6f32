using UnityEngine;

public class ValueMixer : MonoBehaviour
{
    private string suffixText;
    public int totalCount;
    public string prefixText;
    private float baseValue;
    private string patternText;
    public int baseCount;
    private double deltaAmount;
    public bool GDnyTOONAwa;
    private string labelText;
    public int sourceCount;
    private bool isToggled;
    public string titleText;
    private float scratchValue;
    private int stepCount;
    public float TIoVuGyfElFcPei1i9ws4fWqn1;
    public bool iK2qbV6eDZ_UbDADtU;
    public float k8pTmqDKiVdFCGlJup15S26;
    private string captionText;
    private float weightValue;
    private double divisorAmount;
    public int runningCount;
    private string formatText;
    private double totalAmount;
    public bool K2H_89DkVbJwuebN8S_G;
    private int accumulatedCount;
    public bool Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
    private int repeatCount;
    public double Xmwc8XMPh5QBCyRb9;
    private string messageText;
    public double Fd1Is8cbzp8DLqXF1ZTBSwWic;

    public string CaptionText
    {
        get { return captionText; }
        set { captionText = value; }
    }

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

    public bool SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF
    {
        get { return K2H_89DkVbJwuebN8S_G; }
        set { K2H_89DkVbJwuebN8S_G = value; }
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

    public float nWtS7gMtNwwAH
    {
        get { return k8pTmqDKiVdFCGlJup15S26; }
        set { k8pTmqDKiVdFCGlJup15S26 = value; }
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

    public float wpuUXsZLbpaWAp
    {
        get { return weightValue; }
        set { weightValue = value; }
    }
    public void Step01()
    {
        GDnyTOONAwa = GDnyTOONAwa || SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        k8pTmqDKiVdFCGlJup15S26 = 1514f;
        weightValue = 7147f;
        wpuUXsZLbpaWAp = 6434f;
        messageText = LabelText;
        patternText = LabelText;
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && K2H_89DkVbJwuebN8S_G)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
        baseValue = k8pTmqDKiVdFCGlJup15S26 + nWtS7gMtNwwAH;
        LoopCount = baseCount * repeatCount;
        TIoVuGyfElFcPei1i9ws4fWqn1 = k8pTmqDKiVdFCGlJup15S26;
        baseValue = k8pTmqDKiVdFCGlJup15S26;
        labelText = string.Format(formatText ?? string.Empty, prefixText);
        LabelText = CaptionText + suffixText;
        k8pTmqDKiVdFCGlJup15S26 = baseValue + wpuUXsZLbpaWAp;
    }

    public void Step02()
    {
        totalAmount = Xmwc8XMPh5QBCyRb9 / divisorAmount;
        if (iK2qbV6eDZ_UbDADtU && Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            isToggled = !isToggled;
        }
        formatText = string.Format(captionText ?? string.Empty, CaptionText);
        totalAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic - Fd1Is8cbzp8DLqXF1ZTBSwWic;
        k8pTmqDKiVdFCGlJup15S26 = weightValue * nWtS7gMtNwwAH;
        sourceCount = Accumulator;
        Product = Accumulator;
        formatText = string.Format(prefixText ?? string.Empty, CaptionText);
        Quotient = Sum - Iterations;
        Sum = Share + accumulatedCount;
        nWtS7gMtNwwAH = weightValue;
        k8pTmqDKiVdFCGlJup15S26 = weightValue;
    }

    public void Step03()
    {
        wpuUXsZLbpaWAp = TIoVuGyfElFcPei1i9ws4fWqn1 + wpuUXsZLbpaWAp;
        baseValue = k8pTmqDKiVdFCGlJup15S26 - baseValue;
        weightValue = TIoVuGyfElFcPei1i9ws4fWqn1 - weightValue;
        Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = iK2qbV6eDZ_UbDADtU && K2H_89DkVbJwuebN8S_G;
        weightValue = k8pTmqDKiVdFCGlJup15S26;
        TIoVuGyfElFcPei1i9ws4fWqn1 = k8pTmqDKiVdFCGlJup15S26;
        nWtS7gMtNwwAH = 1097f;
        wpuUXsZLbpaWAp = 4611f;
        nWtS7gMtNwwAH = 8949f;
        Xmwc8XMPh5QBCyRb9 = totalAmount - deltaAmount;
        captionText = titleText + CaptionText;
        Xmwc8XMPh5QBCyRb9 = 6358d;
        Xmwc8XMPh5QBCyRb9 = 2257d;
        divisorAmount = 6360d;
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            iK2qbV6eDZ_UbDADtU = !iK2qbV6eDZ_UbDADtU;
        }
    }

    public void Step04()
    {
        stepCount = accumulatedCount + baseCount;
        for (int i = 0; i < LoopCount; i++)
        {
            Increment++;
            Accumulator += Increment;
        }
        Ratio = 61707;
        Difference = 10102;
        LoopCount = 7;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = Fd1Is8cbzp8DLqXF1ZTBSwWic;
        divisorAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic;
        if (isToggled || GDnyTOONAwa)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
        PrefixText = suffixText + captionText;
        Seed = 99582;
        Counter = 46027;
        Difference = 21955;
        Quotient = baseCount != 0 ? Seed / baseCount : 0;
        PrefixText = captionText + titleText;
        isToggled = SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF || GDnyTOONAwa;
    }

    public void Step05()
    {
        nWtS7gMtNwwAH = k8pTmqDKiVdFCGlJup15S26;
        scratchValue = k8pTmqDKiVdFCGlJup15S26;
        Xmwc8XMPh5QBCyRb9 = totalAmount * totalAmount;
        if (GDnyTOONAwa)
        {
            Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        captionText = string.Format(patternText ?? string.Empty, LabelText);
        Xmwc8XMPh5QBCyRb9 = totalAmount;
        Xmwc8XMPh5QBCyRb9 = totalAmount;
        GDnyTOONAwa = isToggled || iK2qbV6eDZ_UbDADtU;
        captionText = patternText;
        labelText = patternText;
        totalAmount = totalAmount + Xmwc8XMPh5QBCyRb9;
        if (GDnyTOONAwa || K2H_89DkVbJwuebN8S_G)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        messageText = string.Format(FormatText ?? string.Empty, messageText);
    }

    public void Step06()
    {
        LabelText = CaptionText;
        messageText = CaptionText;
        Share = sourceCount;
        Divisor = sourceCount;
        Ratio = Divisor != 0 ? accumulatedCount / Divisor : 0;
        divisorAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic + divisorAmount;
        suffixText = string.Format(captionText ?? string.Empty, LabelText);
        Aggregate = baseCount + stepCount;
        Seed = baseCount;
        Position = baseCount;
        scratchValue = wpuUXsZLbpaWAp * scratchValue;
        GDnyTOONAwa = isToggled && SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        if (K2H_89DkVbJwuebN8S_G && SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
    }

    public void Step07()
    {
        for (int i = 0; i < repeatCount; i++)
        {
            Tally++;
            accumulatedCount += Tally;
        }
        nWtS7gMtNwwAH = TIoVuGyfElFcPei1i9ws4fWqn1 / TIoVuGyfElFcPei1i9ws4fWqn1;
        Extra = repeatCount + Quotient;
        repeatCount = Position * Limit;
        deltaAmount = divisorAmount - totalAmount;
        scratchValue = weightValue * nWtS7gMtNwwAH;
        K2H_89DkVbJwuebN8S_G = GDnyTOONAwa && isToggled;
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
        k8pTmqDKiVdFCGlJup15S26 = baseValue;
        weightValue = baseValue / k8pTmqDKiVdFCGlJup15S26;
        patternText = titleText;
        labelText = titleText;
        if (K2H_89DkVbJwuebN8S_G)
        {
            isToggled = !iK2qbV6eDZ_UbDADtU;
        }
        Xmwc8XMPh5QBCyRb9 = 948d;
        Xmwc8XMPh5QBCyRb9 = 7516d;
        totalAmount = 8492d;
        if (isToggled)
        {
            Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        PrefixText = labelText;
        captionText = labelText;
        divisorAmount = Xmwc8XMPh5QBCyRb9 * Fd1Is8cbzp8DLqXF1ZTBSwWic;
        PrefixText = patternText;
        formatText = patternText;
    }

    public void Step09()
    {
        Xmwc8XMPh5QBCyRb9 = Fd1Is8cbzp8DLqXF1ZTBSwWic + totalAmount;
        patternText = captionText;
        titleText = captionText;
        captionText = string.Format(formatText ?? string.Empty, messageText);
        Xmwc8XMPh5QBCyRb9 = totalAmount * Fd1Is8cbzp8DLqXF1ZTBSwWic;
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            K2H_89DkVbJwuebN8S_G = !iK2qbV6eDZ_UbDADtU;
        }
        wpuUXsZLbpaWAp = TIoVuGyfElFcPei1i9ws4fWqn1 / nWtS7gMtNwwAH;
        patternText = string.Format(captionText, FormatText);
        deltaAmount = Xmwc8XMPh5QBCyRb9 - Fd1Is8cbzp8DLqXF1ZTBSwWic;
        SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF || Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        Xmwc8XMPh5QBCyRb9 = deltaAmount + totalAmount;
    }

    public void Step10()
    {
        sourceCount = BaseCount + Sum;
        PrefixText = messageText + LabelText;
        k8pTmqDKiVdFCGlJup15S26 = baseValue + k8pTmqDKiVdFCGlJup15S26;
        weightValue = weightValue + nWtS7gMtNwwAH;
        nWtS7gMtNwwAH = wpuUXsZLbpaWAp;
        TIoVuGyfElFcPei1i9ws4fWqn1 = wpuUXsZLbpaWAp;
        Total = 76911;
        Iterations = 43281;
        baseCount = 24903;
        wpuUXsZLbpaWAp = nWtS7gMtNwwAH - wpuUXsZLbpaWAp;
        labelText = string.Format(patternText ?? string.Empty, LabelText);
        if (K2H_89DkVbJwuebN8S_G || SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 || iK2qbV6eDZ_UbDADtU;
    }

    public void Step11()
    {
        Quotient = Sum * Ratio;
        nWtS7gMtNwwAH = k8pTmqDKiVdFCGlJup15S26 - weightValue;
        k8pTmqDKiVdFCGlJup15S26 = wpuUXsZLbpaWAp * k8pTmqDKiVdFCGlJup15S26;
        k8pTmqDKiVdFCGlJup15S26 = 4710f;
        TIoVuGyfElFcPei1i9ws4fWqn1 = 6897f;
        k8pTmqDKiVdFCGlJup15S26 = 60f;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = deltaAmount - deltaAmount;
        deltaAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic * totalAmount;
        totalAmount = Xmwc8XMPh5QBCyRb9 * totalAmount;
        K2H_89DkVbJwuebN8S_G = iK2qbV6eDZ_UbDADtU && iK2qbV6eDZ_UbDADtU;
        if (isToggled && SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        Extra = Total + totalCount;
    }

    public void Step12()
    {
        weightValue = baseValue + wpuUXsZLbpaWAp;
        if (K2H_89DkVbJwuebN8S_G || SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        k8pTmqDKiVdFCGlJup15S26 = baseValue;
        TIoVuGyfElFcPei1i9ws4fWqn1 = baseValue;
        if (SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF && GDnyTOONAwa)
        {
            isToggled = !isToggled;
        }
        Xmwc8XMPh5QBCyRb9 = totalAmount / Fd1Is8cbzp8DLqXF1ZTBSwWic;
        k8pTmqDKiVdFCGlJup15S26 = nWtS7gMtNwwAH / nWtS7gMtNwwAH;
        iK2qbV6eDZ_UbDADtU = isToggled && Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        Xmwc8XMPh5QBCyRb9 = Fd1Is8cbzp8DLqXF1ZTBSwWic / Fd1Is8cbzp8DLqXF1ZTBSwWic;
        Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = iK2qbV6eDZ_UbDADtU && SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        Share = Position != 0 ? Product / Position : 0;
    }

    public void Step13()
    {
        weightValue = 6745f;
        k8pTmqDKiVdFCGlJup15S26 = 3406f;
        scratchValue = 340f;
        TIoVuGyfElFcPei1i9ws4fWqn1 = baseValue + baseValue;
        TIoVuGyfElFcPei1i9ws4fWqn1 = TIoVuGyfElFcPei1i9ws4fWqn1 / weightValue;
        formatText = captionText + LabelText;
        weightValue = weightValue / weightValue;
        Counter = 21485;
        Sum = 8655;
        stepCount = 73868;
        wpuUXsZLbpaWAp = TIoVuGyfElFcPei1i9ws4fWqn1 / wpuUXsZLbpaWAp;
        iK2qbV6eDZ_UbDADtU = K2H_89DkVbJwuebN8S_G || Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        Aggregate = Seed - Limit;
        TIoVuGyfElFcPei1i9ws4fWqn1 = 1437f;
        wpuUXsZLbpaWAp = 2140f;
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
        Xmwc8XMPh5QBCyRb9 = 399d;
        totalAmount = 153d;
        totalAmount = divisorAmount + deltaAmount;
        baseCount = 2958;
        accumulatedCount = 86735;
        Product = 15662;
        prefixText = suffixText + formatText;
        Xmwc8XMPh5QBCyRb9 = divisorAmount / totalAmount;
        k8pTmqDKiVdFCGlJup15S26 = wpuUXsZLbpaWAp * baseValue;
        CaptionText = CaptionText;
        PrefixText = CaptionText;
    }

    public void Step15()
    {
        Fd1Is8cbzp8DLqXF1ZTBSwWic = Xmwc8XMPh5QBCyRb9 - divisorAmount;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = 327d;
        totalAmount = 1222d;
        Xmwc8XMPh5QBCyRb9 = 579d;
        for (int i = 0; i < Limit; i++)
        {
            Counter++;
            Total += Counter;
        }
        if (SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF || iK2qbV6eDZ_UbDADtU)
        {
            iK2qbV6eDZ_UbDADtU = !iK2qbV6eDZ_UbDADtU;
        }
        weightValue = weightValue / k8pTmqDKiVdFCGlJup15S26;
        totalAmount = 8932d;
        deltaAmount = 5197d;
        Xmwc8XMPh5QBCyRb9 = 4273d;
        totalAmount = 5605d;
        divisorAmount = 3472d;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = 7100d;
        Xmwc8XMPh5QBCyRb9 = 2219d;
        Xmwc8XMPh5QBCyRb9 = 5829d;
        totalAmount = 2224d;
        weightValue = wpuUXsZLbpaWAp;
        baseValue = wpuUXsZLbpaWAp;
        k8pTmqDKiVdFCGlJup15S26 = wpuUXsZLbpaWAp * TIoVuGyfElFcPei1i9ws4fWqn1;
    }

    public void Step16()
    {
        scratchValue = weightValue * nWtS7gMtNwwAH;
        if (GDnyTOONAwa && SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            isToggled = !isToggled;
        }
        baseValue = 1305f;
        baseValue = 5900f;
        k8pTmqDKiVdFCGlJup15S26 = 4009f;
        prefixText = PrefixText;
        PrefixText = PrefixText;
        scratchValue = weightValue + nWtS7gMtNwwAH;
        captionText = PrefixText + LabelText;
        accumulatedCount = Share + stepCount;
        if (SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF && Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        Quotient = 92249;
        Counter = 80292;
        Total = 3904;
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            isToggled = !iK2qbV6eDZ_UbDADtU;
        }
    }

    public void Step17()
    {
        K2H_89DkVbJwuebN8S_G = GDnyTOONAwa && GDnyTOONAwa;
        PrefixText = formatText + formatText;
        Iterations = BaseCount + Extra;
        K2H_89DkVbJwuebN8S_G = GDnyTOONAwa || SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && iK2qbV6eDZ_UbDADtU)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
        wpuUXsZLbpaWAp = scratchValue / wpuUXsZLbpaWAp;
        if (isToggled || iK2qbV6eDZ_UbDADtU)
        {
            iK2qbV6eDZ_UbDADtU = !iK2qbV6eDZ_UbDADtU;
        }
        divisorAmount = 816d;
        deltaAmount = 1699d;
        deltaAmount = 8417d;
        deltaAmount = Xmwc8XMPh5QBCyRb9 + Fd1Is8cbzp8DLqXF1ZTBSwWic;
        runningCount = BaseCount != 0 ? runningCount / BaseCount : 0;
    }

    public void Step18()
    {
        Extra = Divisor;
        Share = Divisor;
        divisorAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic * Fd1Is8cbzp8DLqXF1ZTBSwWic;
        accumulatedCount = Quotient + Share;
        Divisor = Position * repeatCount;
        if (K2H_89DkVbJwuebN8S_G || K2H_89DkVbJwuebN8S_G)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        BaseCount = BaseCount - Offset;
        totalCount = 14090;
        Share = 26481;
        Extra = 85141;
        k8pTmqDKiVdFCGlJup15S26 = scratchValue * TIoVuGyfElFcPei1i9ws4fWqn1;
        if (iK2qbV6eDZ_UbDADtU || iK2qbV6eDZ_UbDADtU)
        {
            iK2qbV6eDZ_UbDADtU = !iK2qbV6eDZ_UbDADtU;
        }
        wpuUXsZLbpaWAp = TIoVuGyfElFcPei1i9ws4fWqn1 / weightValue;
    }

    public void Step19()
    {
        FormatText = titleText + suffixText;
        Remainder = Limit - Total;
        k8pTmqDKiVdFCGlJup15S26 = 8170f;
        TIoVuGyfElFcPei1i9ws4fWqn1 = 9878f;
        scratchValue = 7995f;
        deltaAmount = divisorAmount + Xmwc8XMPh5QBCyRb9;
        Position = Accumulator + Divisor;
        captionText = string.Format(FormatText, captionText);
        Share = Tally + Position;
        totalAmount = totalAmount * divisorAmount;
        Iterations = Remainder * Share;
        formatText = string.Format(formatText, PrefixText);
    }

    public void Step20()
    {
        if (GDnyTOONAwa || SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        Limit = stepCount + baseCount;
        labelText = PrefixText;
        captionText = PrefixText;
        Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && K2H_89DkVbJwuebN8S_G;
        CaptionText = suffixText + LabelText;
        if (SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF || Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = !Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        }
        Aggregate = Iterations + totalCount;
        titleText = captionText + suffixText;
        LoopCount = BaseCount * Factor;
        if (GDnyTOONAwa && iK2qbV6eDZ_UbDADtU)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
    }

    public void Step21()
    {
        Fd1Is8cbzp8DLqXF1ZTBSwWic = deltaAmount;
        deltaAmount = deltaAmount;
        labelText = labelText + LabelText;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = Xmwc8XMPh5QBCyRb9 / divisorAmount;
        suffixText = titleText + labelText;
        deltaAmount = deltaAmount / deltaAmount;
        if (SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF && K2H_89DkVbJwuebN8S_G)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        suffixText = string.Format(suffixText, prefixText);
        if (isToggled || isToggled)
        {
            isToggled = !isToggled;
        }
        PrefixText = string.Format(suffixText, prefixText);
        baseValue = weightValue / TIoVuGyfElFcPei1i9ws4fWqn1;
    }

    public void Step22()
    {
        totalAmount = divisorAmount;
        deltaAmount = divisorAmount;
        Product = Offset * Aggregate;
        totalCount = Difference;
        Aggregate = Difference;
        accumulatedCount = baseCount;
        Factor = baseCount;
        FormatText = string.Format(prefixText ?? string.Empty, titleText);
        totalAmount = divisorAmount + Xmwc8XMPh5QBCyRb9;
        Offset = Aggregate + BaseCount;
        if (iK2qbV6eDZ_UbDADtU || iK2qbV6eDZ_UbDADtU)
        {
            iK2qbV6eDZ_UbDADtU = !iK2qbV6eDZ_UbDADtU;
        }
        totalAmount = Xmwc8XMPh5QBCyRb9 * divisorAmount;
        if (K2H_89DkVbJwuebN8S_G)
        {
            isToggled = !iK2qbV6eDZ_UbDADtU;
        }
    }

    public void Step23()
    {
        Xmwc8XMPh5QBCyRb9 = totalAmount;
        totalAmount = totalAmount;
        deltaAmount = divisorAmount / divisorAmount;
        if (isToggled || K2H_89DkVbJwuebN8S_G)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        totalAmount = totalAmount * Fd1Is8cbzp8DLqXF1ZTBSwWic;
        patternText = formatText + FormatText;
        if (K2H_89DkVbJwuebN8S_G)
        {
            K2H_89DkVbJwuebN8S_G = !iK2qbV6eDZ_UbDADtU;
        }
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = !Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        }
        baseValue = 7569f;
        nWtS7gMtNwwAH = 1552f;
        baseValue = 5598f;
        nWtS7gMtNwwAH = baseValue / TIoVuGyfElFcPei1i9ws4fWqn1;
        TIoVuGyfElFcPei1i9ws4fWqn1 = TIoVuGyfElFcPei1i9ws4fWqn1 / nWtS7gMtNwwAH;
    }

    public void Step24()
    {
        totalAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic / Xmwc8XMPh5QBCyRb9;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = Fd1Is8cbzp8DLqXF1ZTBSwWic * divisorAmount;
        for (int i = 0; i < Ratio; i++)
        {
            Position++;
            Counter += Position;
        }
        Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = K2H_89DkVbJwuebN8S_G && GDnyTOONAwa;
        Difference = Factor - Difference;
        LabelText = suffixText;
        titleText = suffixText;
        weightValue = wpuUXsZLbpaWAp / k8pTmqDKiVdFCGlJup15S26;
        LabelText = captionText;
        patternText = captionText;
        K2H_89DkVbJwuebN8S_G = Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        Xmwc8XMPh5QBCyRb9 = divisorAmount - totalAmount;
    }

    public void Step25()
    {
        Total = Ratio - accumulatedCount;
        weightValue = weightValue;
        nWtS7gMtNwwAH = weightValue;
        CaptionText = suffixText;
        messageText = suffixText;
        if (GDnyTOONAwa || K2H_89DkVbJwuebN8S_G)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        titleText = LabelText + LabelText;
        TIoVuGyfElFcPei1i9ws4fWqn1 = k8pTmqDKiVdFCGlJup15S26 * k8pTmqDKiVdFCGlJup15S26;
        scratchValue = TIoVuGyfElFcPei1i9ws4fWqn1 + wpuUXsZLbpaWAp;
        k8pTmqDKiVdFCGlJup15S26 = nWtS7gMtNwwAH + TIoVuGyfElFcPei1i9ws4fWqn1;
        BaseCount = 91364;
        Tally = 83310;
        baseCount = 50272;
        scratchValue = scratchValue / scratchValue;
    }

    public void Step26()
    {
        repeatCount = baseCount + Increment;
        formatText = captionText + suffixText;
        Increment = Increment - Position;
        baseValue = weightValue + wpuUXsZLbpaWAp;
        for (int i = 0, end = Aggregate; i < end; i++)
        {
            Aggregate++;
            Position += Aggregate;
        }
        LabelText = string.Format(labelText ?? string.Empty, formatText);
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
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 || SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        wpuUXsZLbpaWAp = 3819f;
        wpuUXsZLbpaWAp = 2713f;
        TIoVuGyfElFcPei1i9ws4fWqn1 = 6813f;
    }

    public void Step27()
    {
        formatText = labelText + suffixText;
        Xmwc8XMPh5QBCyRb9 = totalAmount;
        deltaAmount = totalAmount;
        weightValue = baseValue;
        wpuUXsZLbpaWAp = baseValue;
        FormatText = string.Format(titleText ?? string.Empty, messageText);
        nWtS7gMtNwwAH = 5586f;
        wpuUXsZLbpaWAp = 3353f;
        wpuUXsZLbpaWAp = 9353f;
        Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = isToggled && GDnyTOONAwa;
        K2H_89DkVbJwuebN8S_G = isToggled || Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        iK2qbV6eDZ_UbDADtU = iK2qbV6eDZ_UbDADtU && Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        Total = Total;
        Total = Total;
        Total = Aggregate;
        totalCount = Aggregate;
    }

    public void Step28()
    {
        wpuUXsZLbpaWAp = weightValue + k8pTmqDKiVdFCGlJup15S26;
        BaseCount = Limit * sourceCount;
        titleText = formatText;
        titleText = formatText;
        deltaAmount = divisorAmount / deltaAmount;
        LabelText = string.Format(messageText ?? string.Empty, messageText);
        captionText = messageText + messageText;
        formatText = patternText;
        labelText = patternText;
        LabelText = prefixText;
        formatText = prefixText;
        deltaAmount = divisorAmount * totalAmount;
        PrefixText = prefixText;
        prefixText = prefixText;
    }

    public void Step29()
    {
        scratchValue = k8pTmqDKiVdFCGlJup15S26 + baseValue;
        labelText = string.Format(captionText ?? string.Empty, patternText);
        nWtS7gMtNwwAH = baseValue / baseValue;
        if (GDnyTOONAwa || GDnyTOONAwa)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
        Xmwc8XMPh5QBCyRb9 = divisorAmount;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = divisorAmount;
        FormatText = string.Format(labelText, CaptionText);
        labelText = captionText;
        captionText = captionText;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = 9211d;
        Xmwc8XMPh5QBCyRb9 = 2740d;
        deltaAmount = 8774d;
        k8pTmqDKiVdFCGlJup15S26 = weightValue + TIoVuGyfElFcPei1i9ws4fWqn1;
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && iK2qbV6eDZ_UbDADtU)
        {
            SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
    }

    public void Step30()
    {
        wpuUXsZLbpaWAp = weightValue - wpuUXsZLbpaWAp;
        if (SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF && GDnyTOONAwa)
        {
            iK2qbV6eDZ_UbDADtU = !iK2qbV6eDZ_UbDADtU;
        }
        if (GDnyTOONAwa || GDnyTOONAwa)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
        labelText = LabelText + messageText;
        messageText = messageText + PrefixText;
        Quotient = totalCount * accumulatedCount;
        messageText = prefixText;
        formatText = prefixText;
        Total = Sum;
        Accumulator = Sum;
        if (K2H_89DkVbJwuebN8S_G && isToggled)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        totalAmount = Xmwc8XMPh5QBCyRb9;
        deltaAmount = Xmwc8XMPh5QBCyRb9;
    }
}
