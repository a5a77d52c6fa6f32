using UnityEngine;

public class ValueMixer : MonoBehaviour
{
    private string suffixText;
    public int dhUGdh1wwCDGfn43f0Z88aQHKaYK;
    public string FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H;
    private float baseValue;
    private string patternText;
    public int Qq_Qe8BVOBxH_WziIORqzCQ08;
    private double deltaAmount;
    public bool GDnyTOONAwa;
    private string labelText;
    public int ShZR_2BkHDTvFjy;
    private bool isToggled;
    public string MhyvboBFAUn;
    private float scratchValue;
    private int stepCount;
    public float TIoVuGyfElFcPei1i9ws4fWqn1;
    public bool iK2qbV6eDZ_UbDADtU;
    public float k8pTmqDKiVdFCGlJup15S26;
    private string captionText;
    private float weightValue;
    private double divisorAmount;
    public int tZYxy9ryWUEtHAVZZFpoGZfziEmt;
    private string formatText;
    private double totalAmount;
    public bool K2H_89DkVbJwuebN8S_G;
    private int accumulatedCount;
    public bool Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
    private int repeatCount;
    public double Xmwc8XMPh5QBCyRb9;
    private string messageText;
    public double Fd1Is8cbzp8DLqXF1ZTBSwWic;

    public string R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t
    {
        get { return captionText; }
        set { captionText = value; }
    }

    public int DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg
    {
        get;
        set;
    }

    public int KGHjNe_4X7QaigocLs49Kx3Vd7SxgUg
    {
        get;
        set;
    }

    public int orciYapTjrgiKw0hd9opM5PPgGy9jVFvNY8A
    {
        get;
        set;
    }

    public string gP2p3aeKutXCLy8y
    {
        get { return formatText; }
        set { formatText = value; }
    }

    public int niVzxAV6a3ROCVpIViF1gM9im
    {
        get;
        set;
    }

    public int TlQsbX6Wx3OfkdhM18g5TOB
    {
        get;
        set;
    }

    public int XQTVD9SNRU
    {
        get;
        set;
    }

    public string TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu
    {
        get { return FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H; }
        set { FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H = value; }
    }

    public bool SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF
    {
        get { return K2H_89DkVbJwuebN8S_G; }
        set { K2H_89DkVbJwuebN8S_G = value; }
    }

    public int p3HccTS2nlL61s5GMOCoHS3kvJ7rxBUEf
    {
        get;
        set;
    }

    public int rNUHgEYglS5FofCvHf
    {
        get;
        set;
    }

    public int rJli4nnrfItDWAdLU73uzqxwWRAEeym
    {
        get;
        set;
    }

    public int nLVb6L7qFon4g8kfK7kpQkBZsaNG
    {
        get;
        set;
    }

    public string XLLklDMkjO9XLWgMY
    {
        get { return labelText; }
        set { labelText = value; }
    }

    public int BROe4Rl17gzU
    {
        get;
        set;
    }

    public int ztlzoEOV3pDbgSUIO
    {
        get;
        set;
    }

    public int WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A
    {
        get { return Qq_Qe8BVOBxH_WziIORqzCQ08; }
        set { Qq_Qe8BVOBxH_WziIORqzCQ08 = value; }
    }

    public float nWtS7gMtNwwAH
    {
        get { return k8pTmqDKiVdFCGlJup15S26; }
        set { k8pTmqDKiVdFCGlJup15S26 = value; }
    }

    public int TrPPesvS6JBPlfnMz5odC7wUF6XNcXLWqud8s
    {
        get;
        set;
    }

    public int FWlJFiibOoM7wCiYWjOGVTIXL41CWiCjDgLEN
    {
        get;
        set;
    }

    public int Sohd0jpyoMRK
    {
        get;
        set;
    }

    public int q5NPBMRJGir0tD2
    {
        get;
        set;
    }

    public int EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n
    {
        get;
        set;
    }

    public int xDF8hpA7MCzb4oetis
    {
        get;
        set;
    }

    public int ng7jLBOPJiyptlf
    {
        get;
        set;
    }

    public int si7VboT356c80g13zVeJ1_g1QOvw40I
    {
        get;
        set;
    }

    public int KjA2QcQUJh
    {
        get;
        set;
    }

    public int hYUfDaBT_dS9WCqLvdL
    {
        get;
        set;
    }

    public float wpuUXsZLbpaWAp
    {
        get { return weightValue; }
        set { weightValue = value; }
    }
    public void IaMl6pF5ZEHZKjTAQ()
    {
        GDnyTOONAwa = GDnyTOONAwa || SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        k8pTmqDKiVdFCGlJup15S26 = 1514f;
        weightValue = 7147f;
        wpuUXsZLbpaWAp = 6434f;
        messageText = XLLklDMkjO9XLWgMY;
        patternText = XLLklDMkjO9XLWgMY;
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && K2H_89DkVbJwuebN8S_G)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
        baseValue = k8pTmqDKiVdFCGlJup15S26 + nWtS7gMtNwwAH;
        KjA2QcQUJh = Qq_Qe8BVOBxH_WziIORqzCQ08 * repeatCount;
        TIoVuGyfElFcPei1i9ws4fWqn1 = k8pTmqDKiVdFCGlJup15S26;
        baseValue = k8pTmqDKiVdFCGlJup15S26;
        labelText = string.Format(formatText ?? string.Empty, FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H);
        XLLklDMkjO9XLWgMY = R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t + suffixText;
        k8pTmqDKiVdFCGlJup15S26 = baseValue + wpuUXsZLbpaWAp;
    }

    public void XGiP567Dld89_8dw0IJq5()
    {
        totalAmount = Xmwc8XMPh5QBCyRb9 / divisorAmount;
        if (iK2qbV6eDZ_UbDADtU && Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            isToggled = !isToggled;
        }
        formatText = string.Format(captionText ?? string.Empty, R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t);
        totalAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic - Fd1Is8cbzp8DLqXF1ZTBSwWic;
        k8pTmqDKiVdFCGlJup15S26 = weightValue * nWtS7gMtNwwAH;
        ShZR_2BkHDTvFjy = ng7jLBOPJiyptlf;
        orciYapTjrgiKw0hd9opM5PPgGy9jVFvNY8A = ng7jLBOPJiyptlf;
        formatText = string.Format(FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H ?? string.Empty, R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t);
        niVzxAV6a3ROCVpIViF1gM9im = FWlJFiibOoM7wCiYWjOGVTIXL41CWiCjDgLEN - p3HccTS2nlL61s5GMOCoHS3kvJ7rxBUEf;
        FWlJFiibOoM7wCiYWjOGVTIXL41CWiCjDgLEN = si7VboT356c80g13zVeJ1_g1QOvw40I + accumulatedCount;
        nWtS7gMtNwwAH = weightValue;
        k8pTmqDKiVdFCGlJup15S26 = weightValue;
    }

    public void rmmA03Y46sFAaA()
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
        captionText = MhyvboBFAUn + R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t;
        Xmwc8XMPh5QBCyRb9 = 6358d;
        Xmwc8XMPh5QBCyRb9 = 2257d;
        divisorAmount = 6360d;
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            iK2qbV6eDZ_UbDADtU = !iK2qbV6eDZ_UbDADtU;
        }
    }

    public void e_DU2sQgjzvj()
    {
        stepCount = accumulatedCount + Qq_Qe8BVOBxH_WziIORqzCQ08;
        for (int i = 0; i < KjA2QcQUJh; i++)
        {
            TrPPesvS6JBPlfnMz5odC7wUF6XNcXLWqud8s++;
            ng7jLBOPJiyptlf += TrPPesvS6JBPlfnMz5odC7wUF6XNcXLWqud8s;
        }
        rNUHgEYglS5FofCvHf = 61707;
        rJli4nnrfItDWAdLU73uzqxwWRAEeym = 10102;
        KjA2QcQUJh = 7;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = Fd1Is8cbzp8DLqXF1ZTBSwWic;
        divisorAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic;
        if (isToggled || GDnyTOONAwa)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
        TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu = suffixText + captionText;
        xDF8hpA7MCzb4oetis = 99582;
        ztlzoEOV3pDbgSUIO = 46027;
        rJli4nnrfItDWAdLU73uzqxwWRAEeym = 21955;
        niVzxAV6a3ROCVpIViF1gM9im = Qq_Qe8BVOBxH_WziIORqzCQ08 != 0 ? xDF8hpA7MCzb4oetis / Qq_Qe8BVOBxH_WziIORqzCQ08 : 0;
        TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu = captionText + MhyvboBFAUn;
        isToggled = SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF || GDnyTOONAwa;
    }

    public void zw7vFVYaLiXH5MzcPyz1mBXs9shmxWCNNxe()
    {
        nWtS7gMtNwwAH = k8pTmqDKiVdFCGlJup15S26;
        scratchValue = k8pTmqDKiVdFCGlJup15S26;
        Xmwc8XMPh5QBCyRb9 = totalAmount * totalAmount;
        if (GDnyTOONAwa)
        {
            Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        captionText = string.Format(patternText ?? string.Empty, XLLklDMkjO9XLWgMY);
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
        messageText = string.Format(gP2p3aeKutXCLy8y ?? string.Empty, messageText);
    }

    public void ntusb3oF81F0hGgLLSq1()
    {
        XLLklDMkjO9XLWgMY = R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t;
        messageText = R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t;
        si7VboT356c80g13zVeJ1_g1QOvw40I = ShZR_2BkHDTvFjy;
        XQTVD9SNRU = ShZR_2BkHDTvFjy;
        rNUHgEYglS5FofCvHf = XQTVD9SNRU != 0 ? accumulatedCount / XQTVD9SNRU : 0;
        divisorAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic + divisorAmount;
        suffixText = string.Format(captionText ?? string.Empty, XLLklDMkjO9XLWgMY);
        EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n = Qq_Qe8BVOBxH_WziIORqzCQ08 + stepCount;
        xDF8hpA7MCzb4oetis = Qq_Qe8BVOBxH_WziIORqzCQ08;
        BROe4Rl17gzU = Qq_Qe8BVOBxH_WziIORqzCQ08;
        scratchValue = wpuUXsZLbpaWAp * scratchValue;
        GDnyTOONAwa = isToggled && SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        if (K2H_89DkVbJwuebN8S_G && SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
    }

    public void lKFB6Ml3te()
    {
        for (int i = 0; i < repeatCount; i++)
        {
            TlQsbX6Wx3OfkdhM18g5TOB++;
            accumulatedCount += TlQsbX6Wx3OfkdhM18g5TOB;
        }
        nWtS7gMtNwwAH = TIoVuGyfElFcPei1i9ws4fWqn1 / TIoVuGyfElFcPei1i9ws4fWqn1;
        Sohd0jpyoMRK = repeatCount + niVzxAV6a3ROCVpIViF1gM9im;
        repeatCount = BROe4Rl17gzU * nLVb6L7qFon4g8kfK7kpQkBZsaNG;
        deltaAmount = divisorAmount - totalAmount;
        scratchValue = weightValue * nWtS7gMtNwwAH;
        K2H_89DkVbJwuebN8S_G = GDnyTOONAwa && isToggled;
        captionText = patternText + R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t;
        ztlzoEOV3pDbgSUIO = niVzxAV6a3ROCVpIViF1gM9im;
        ShZR_2BkHDTvFjy = niVzxAV6a3ROCVpIViF1gM9im;
        totalAmount = 1402d;
        divisorAmount = 6628d;
        deltaAmount = 282d;
    }

    public void ygFvhb9d8c()
    {
        tZYxy9ryWUEtHAVZZFpoGZfziEmt = 67454;
        repeatCount = 47690;
        stepCount = 29670;
        scratchValue = baseValue;
        k8pTmqDKiVdFCGlJup15S26 = baseValue;
        weightValue = baseValue / k8pTmqDKiVdFCGlJup15S26;
        patternText = MhyvboBFAUn;
        labelText = MhyvboBFAUn;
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
        TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu = labelText;
        captionText = labelText;
        divisorAmount = Xmwc8XMPh5QBCyRb9 * Fd1Is8cbzp8DLqXF1ZTBSwWic;
        TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu = patternText;
        formatText = patternText;
    }

    public void BplNXP7jQwxqHSb1NyvSeHLvgxfzC6NSNNvc_WS()
    {
        Xmwc8XMPh5QBCyRb9 = Fd1Is8cbzp8DLqXF1ZTBSwWic + totalAmount;
        patternText = captionText;
        MhyvboBFAUn = captionText;
        captionText = string.Format(formatText ?? string.Empty, messageText);
        Xmwc8XMPh5QBCyRb9 = totalAmount * Fd1Is8cbzp8DLqXF1ZTBSwWic;
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            K2H_89DkVbJwuebN8S_G = !iK2qbV6eDZ_UbDADtU;
        }
        wpuUXsZLbpaWAp = TIoVuGyfElFcPei1i9ws4fWqn1 / nWtS7gMtNwwAH;
        patternText = string.Format(captionText, gP2p3aeKutXCLy8y);
        deltaAmount = Xmwc8XMPh5QBCyRb9 - Fd1Is8cbzp8DLqXF1ZTBSwWic;
        SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF || Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        Xmwc8XMPh5QBCyRb9 = deltaAmount + totalAmount;
    }

    public void rjA9Vu4XyOIIve1m4f0MXWNxgqhUO6k()
    {
        ShZR_2BkHDTvFjy = WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A + FWlJFiibOoM7wCiYWjOGVTIXL41CWiCjDgLEN;
        TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu = messageText + XLLklDMkjO9XLWgMY;
        k8pTmqDKiVdFCGlJup15S26 = baseValue + k8pTmqDKiVdFCGlJup15S26;
        weightValue = weightValue + nWtS7gMtNwwAH;
        nWtS7gMtNwwAH = wpuUXsZLbpaWAp;
        TIoVuGyfElFcPei1i9ws4fWqn1 = wpuUXsZLbpaWAp;
        DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg = 76911;
        p3HccTS2nlL61s5GMOCoHS3kvJ7rxBUEf = 43281;
        Qq_Qe8BVOBxH_WziIORqzCQ08 = 24903;
        wpuUXsZLbpaWAp = nWtS7gMtNwwAH - wpuUXsZLbpaWAp;
        labelText = string.Format(patternText ?? string.Empty, XLLklDMkjO9XLWgMY);
        if (K2H_89DkVbJwuebN8S_G || SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 || iK2qbV6eDZ_UbDADtU;
    }

    public void Ey4ini5IDjK()
    {
        niVzxAV6a3ROCVpIViF1gM9im = FWlJFiibOoM7wCiYWjOGVTIXL41CWiCjDgLEN * rNUHgEYglS5FofCvHf;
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
        Sohd0jpyoMRK = DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg + dhUGdh1wwCDGfn43f0Z88aQHKaYK;
    }

    public void OJYodHyShE0SuHx()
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
        si7VboT356c80g13zVeJ1_g1QOvw40I = BROe4Rl17gzU != 0 ? orciYapTjrgiKw0hd9opM5PPgGy9jVFvNY8A / BROe4Rl17gzU : 0;
    }

    public void h5M3a1gwcYYGyyP52_rWO3F9lwBX05c4pb()
    {
        weightValue = 6745f;
        k8pTmqDKiVdFCGlJup15S26 = 3406f;
        scratchValue = 340f;
        TIoVuGyfElFcPei1i9ws4fWqn1 = baseValue + baseValue;
        TIoVuGyfElFcPei1i9ws4fWqn1 = TIoVuGyfElFcPei1i9ws4fWqn1 / weightValue;
        formatText = captionText + XLLklDMkjO9XLWgMY;
        weightValue = weightValue / weightValue;
        ztlzoEOV3pDbgSUIO = 21485;
        FWlJFiibOoM7wCiYWjOGVTIXL41CWiCjDgLEN = 8655;
        stepCount = 73868;
        wpuUXsZLbpaWAp = TIoVuGyfElFcPei1i9ws4fWqn1 / wpuUXsZLbpaWAp;
        iK2qbV6eDZ_UbDADtU = K2H_89DkVbJwuebN8S_G || Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n = xDF8hpA7MCzb4oetis - nLVb6L7qFon4g8kfK7kpQkBZsaNG;
        TIoVuGyfElFcPei1i9ws4fWqn1 = 1437f;
        wpuUXsZLbpaWAp = 2140f;
        scratchValue = 4868f;
    }

    public void wKaG1vHsHGiTdxfnMDLz7_vh()
    {
        R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t = gP2p3aeKutXCLy8y;
        MhyvboBFAUn = gP2p3aeKutXCLy8y;
        Sohd0jpyoMRK = BROe4Rl17gzU;
        dhUGdh1wwCDGfn43f0Z88aQHKaYK = BROe4Rl17gzU;
        repeatCount = 21753;
        dhUGdh1wwCDGfn43f0Z88aQHKaYK = 15784;
        p3HccTS2nlL61s5GMOCoHS3kvJ7rxBUEf = 41382;
        totalAmount = 4694d;
        Xmwc8XMPh5QBCyRb9 = 399d;
        totalAmount = 153d;
        totalAmount = divisorAmount + deltaAmount;
        Qq_Qe8BVOBxH_WziIORqzCQ08 = 2958;
        accumulatedCount = 86735;
        orciYapTjrgiKw0hd9opM5PPgGy9jVFvNY8A = 15662;
        FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H = suffixText + formatText;
        Xmwc8XMPh5QBCyRb9 = divisorAmount / totalAmount;
        k8pTmqDKiVdFCGlJup15S26 = wpuUXsZLbpaWAp * baseValue;
        R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t = R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t;
        TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu = R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t;
    }

    public void J3VRUODkZ1LuOJEGuqtTq()
    {
        Fd1Is8cbzp8DLqXF1ZTBSwWic = Xmwc8XMPh5QBCyRb9 - divisorAmount;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = 327d;
        totalAmount = 1222d;
        Xmwc8XMPh5QBCyRb9 = 579d;
        for (int i = 0; i < nLVb6L7qFon4g8kfK7kpQkBZsaNG; i++)
        {
            ztlzoEOV3pDbgSUIO++;
            DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg += ztlzoEOV3pDbgSUIO;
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

    public void CT3DNItoQoK5KeORb()
    {
        scratchValue = weightValue * nWtS7gMtNwwAH;
        if (GDnyTOONAwa && SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            isToggled = !isToggled;
        }
        baseValue = 1305f;
        baseValue = 5900f;
        k8pTmqDKiVdFCGlJup15S26 = 4009f;
        FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H = TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu;
        TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu = TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu;
        scratchValue = weightValue + nWtS7gMtNwwAH;
        captionText = TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu + XLLklDMkjO9XLWgMY;
        accumulatedCount = si7VboT356c80g13zVeJ1_g1QOvw40I + stepCount;
        if (SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF && Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        niVzxAV6a3ROCVpIViF1gM9im = 92249;
        ztlzoEOV3pDbgSUIO = 80292;
        DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg = 3904;
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            isToggled = !iK2qbV6eDZ_UbDADtU;
        }
    }

    public void IUv_ly28wQZ9XZI1txw52rVu()
    {
        K2H_89DkVbJwuebN8S_G = GDnyTOONAwa && GDnyTOONAwa;
        TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu = formatText + formatText;
        p3HccTS2nlL61s5GMOCoHS3kvJ7rxBUEf = WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A + Sohd0jpyoMRK;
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
        tZYxy9ryWUEtHAVZZFpoGZfziEmt = WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A != 0 ? tZYxy9ryWUEtHAVZZFpoGZfziEmt / WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A : 0;
    }

    public void lYKVvz4FBo8zfXBhUYCnaVUC7ebIoBoW()
    {
        Sohd0jpyoMRK = XQTVD9SNRU;
        si7VboT356c80g13zVeJ1_g1QOvw40I = XQTVD9SNRU;
        divisorAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic * Fd1Is8cbzp8DLqXF1ZTBSwWic;
        accumulatedCount = niVzxAV6a3ROCVpIViF1gM9im + si7VboT356c80g13zVeJ1_g1QOvw40I;
        XQTVD9SNRU = BROe4Rl17gzU * repeatCount;
        if (K2H_89DkVbJwuebN8S_G || K2H_89DkVbJwuebN8S_G)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A = WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A - hYUfDaBT_dS9WCqLvdL;
        dhUGdh1wwCDGfn43f0Z88aQHKaYK = 14090;
        si7VboT356c80g13zVeJ1_g1QOvw40I = 26481;
        Sohd0jpyoMRK = 85141;
        k8pTmqDKiVdFCGlJup15S26 = scratchValue * TIoVuGyfElFcPei1i9ws4fWqn1;
        if (iK2qbV6eDZ_UbDADtU || iK2qbV6eDZ_UbDADtU)
        {
            iK2qbV6eDZ_UbDADtU = !iK2qbV6eDZ_UbDADtU;
        }
        wpuUXsZLbpaWAp = TIoVuGyfElFcPei1i9ws4fWqn1 / weightValue;
    }

    public void fFhXj8WsnI()
    {
        gP2p3aeKutXCLy8y = MhyvboBFAUn + suffixText;
        q5NPBMRJGir0tD2 = nLVb6L7qFon4g8kfK7kpQkBZsaNG - DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg;
        k8pTmqDKiVdFCGlJup15S26 = 8170f;
        TIoVuGyfElFcPei1i9ws4fWqn1 = 9878f;
        scratchValue = 7995f;
        deltaAmount = divisorAmount + Xmwc8XMPh5QBCyRb9;
        BROe4Rl17gzU = ng7jLBOPJiyptlf + XQTVD9SNRU;
        captionText = string.Format(gP2p3aeKutXCLy8y, captionText);
        si7VboT356c80g13zVeJ1_g1QOvw40I = TlQsbX6Wx3OfkdhM18g5TOB + BROe4Rl17gzU;
        totalAmount = totalAmount * divisorAmount;
        p3HccTS2nlL61s5GMOCoHS3kvJ7rxBUEf = q5NPBMRJGir0tD2 * si7VboT356c80g13zVeJ1_g1QOvw40I;
        formatText = string.Format(formatText, TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu);
    }

    public void pwhRgCXjTv8j()
    {
        if (GDnyTOONAwa || SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        nLVb6L7qFon4g8kfK7kpQkBZsaNG = stepCount + Qq_Qe8BVOBxH_WziIORqzCQ08;
        labelText = TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu;
        captionText = TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu;
        Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && K2H_89DkVbJwuebN8S_G;
        R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t = suffixText + XLLklDMkjO9XLWgMY;
        if (SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF || Y0u3yp1kkHW_7fa5yfhVxkPXHVE5)
        {
            Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = !Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        }
        EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n = p3HccTS2nlL61s5GMOCoHS3kvJ7rxBUEf + dhUGdh1wwCDGfn43f0Z88aQHKaYK;
        MhyvboBFAUn = captionText + suffixText;
        KjA2QcQUJh = WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A * KGHjNe_4X7QaigocLs49Kx3Vd7SxgUg;
        if (GDnyTOONAwa && iK2qbV6eDZ_UbDADtU)
        {
            GDnyTOONAwa = !GDnyTOONAwa;
        }
    }

    public void bU7TG1FQb3WCazA2yK9e_b6aZtDaS()
    {
        Fd1Is8cbzp8DLqXF1ZTBSwWic = deltaAmount;
        deltaAmount = deltaAmount;
        labelText = labelText + XLLklDMkjO9XLWgMY;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = Xmwc8XMPh5QBCyRb9 / divisorAmount;
        suffixText = MhyvboBFAUn + labelText;
        deltaAmount = deltaAmount / deltaAmount;
        if (SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF && K2H_89DkVbJwuebN8S_G)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        suffixText = string.Format(suffixText, FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H);
        if (isToggled || isToggled)
        {
            isToggled = !isToggled;
        }
        TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu = string.Format(suffixText, FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H);
        baseValue = weightValue / TIoVuGyfElFcPei1i9ws4fWqn1;
    }

    public void FDk42LnGK71Mo115gvkfHByGuN3kQ8tgGki4rvmy()
    {
        totalAmount = divisorAmount;
        deltaAmount = divisorAmount;
        orciYapTjrgiKw0hd9opM5PPgGy9jVFvNY8A = hYUfDaBT_dS9WCqLvdL * EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n;
        dhUGdh1wwCDGfn43f0Z88aQHKaYK = rJli4nnrfItDWAdLU73uzqxwWRAEeym;
        EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n = rJli4nnrfItDWAdLU73uzqxwWRAEeym;
        accumulatedCount = Qq_Qe8BVOBxH_WziIORqzCQ08;
        KGHjNe_4X7QaigocLs49Kx3Vd7SxgUg = Qq_Qe8BVOBxH_WziIORqzCQ08;
        gP2p3aeKutXCLy8y = string.Format(FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H ?? string.Empty, MhyvboBFAUn);
        totalAmount = divisorAmount + Xmwc8XMPh5QBCyRb9;
        hYUfDaBT_dS9WCqLvdL = EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n + WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A;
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

    public void Abi5ZPR3bJ()
    {
        Xmwc8XMPh5QBCyRb9 = totalAmount;
        totalAmount = totalAmount;
        deltaAmount = divisorAmount / divisorAmount;
        if (isToggled || K2H_89DkVbJwuebN8S_G)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        totalAmount = totalAmount * Fd1Is8cbzp8DLqXF1ZTBSwWic;
        patternText = formatText + gP2p3aeKutXCLy8y;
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

    public void yzZevsVQreQln69h7EKZhx6()
    {
        totalAmount = Fd1Is8cbzp8DLqXF1ZTBSwWic / Xmwc8XMPh5QBCyRb9;
        Fd1Is8cbzp8DLqXF1ZTBSwWic = Fd1Is8cbzp8DLqXF1ZTBSwWic * divisorAmount;
        for (int i = 0; i < rNUHgEYglS5FofCvHf; i++)
        {
            BROe4Rl17gzU++;
            ztlzoEOV3pDbgSUIO += BROe4Rl17gzU;
        }
        Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = K2H_89DkVbJwuebN8S_G && GDnyTOONAwa;
        rJli4nnrfItDWAdLU73uzqxwWRAEeym = KGHjNe_4X7QaigocLs49Kx3Vd7SxgUg - rJli4nnrfItDWAdLU73uzqxwWRAEeym;
        XLLklDMkjO9XLWgMY = suffixText;
        MhyvboBFAUn = suffixText;
        weightValue = wpuUXsZLbpaWAp / k8pTmqDKiVdFCGlJup15S26;
        XLLklDMkjO9XLWgMY = captionText;
        patternText = captionText;
        K2H_89DkVbJwuebN8S_G = Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 && SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        Xmwc8XMPh5QBCyRb9 = divisorAmount - totalAmount;
    }

    public void al9fsNH0c_px2UPqh2veaTEmnuRlh()
    {
        DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg = rNUHgEYglS5FofCvHf - accumulatedCount;
        weightValue = weightValue;
        nWtS7gMtNwwAH = weightValue;
        R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t = suffixText;
        messageText = suffixText;
        if (GDnyTOONAwa || K2H_89DkVbJwuebN8S_G)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        MhyvboBFAUn = XLLklDMkjO9XLWgMY + XLLklDMkjO9XLWgMY;
        TIoVuGyfElFcPei1i9ws4fWqn1 = k8pTmqDKiVdFCGlJup15S26 * k8pTmqDKiVdFCGlJup15S26;
        scratchValue = TIoVuGyfElFcPei1i9ws4fWqn1 + wpuUXsZLbpaWAp;
        k8pTmqDKiVdFCGlJup15S26 = nWtS7gMtNwwAH + TIoVuGyfElFcPei1i9ws4fWqn1;
        WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A = 91364;
        TlQsbX6Wx3OfkdhM18g5TOB = 83310;
        Qq_Qe8BVOBxH_WziIORqzCQ08 = 50272;
        scratchValue = scratchValue / scratchValue;
    }

    public void XeJtQjYyLdsLW0S()
    {
        repeatCount = Qq_Qe8BVOBxH_WziIORqzCQ08 + TrPPesvS6JBPlfnMz5odC7wUF6XNcXLWqud8s;
        formatText = captionText + suffixText;
        TrPPesvS6JBPlfnMz5odC7wUF6XNcXLWqud8s = TrPPesvS6JBPlfnMz5odC7wUF6XNcXLWqud8s - BROe4Rl17gzU;
        baseValue = weightValue + wpuUXsZLbpaWAp;
        for (int i = 0, end = EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n; i < end; i++)
        {
            EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n++;
            BROe4Rl17gzU += EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n;
        }
        XLLklDMkjO9XLWgMY = string.Format(labelText ?? string.Empty, formatText);
        for (int j = 0; j < si7VboT356c80g13zVeJ1_g1QOvw40I; j++)
        {
            niVzxAV6a3ROCVpIViF1gM9im++;
            dhUGdh1wwCDGfn43f0Z88aQHKaYK += niVzxAV6a3ROCVpIViF1gM9im;
        }
        for (int k = 0; k < p3HccTS2nlL61s5GMOCoHS3kvJ7rxBUEf; k++)
        {
            stepCount++;
            tZYxy9ryWUEtHAVZZFpoGZfziEmt += stepCount;
        }
        if (Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 || SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF)
        {
            SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF = !SAWkYVJj2vQRTREnd1MAk6ANTAIwMZfFF;
        }
        wpuUXsZLbpaWAp = 3819f;
        wpuUXsZLbpaWAp = 2713f;
        TIoVuGyfElFcPei1i9ws4fWqn1 = 6813f;
    }

    public void w2qPGzMCqdz()
    {
        formatText = labelText + suffixText;
        Xmwc8XMPh5QBCyRb9 = totalAmount;
        deltaAmount = totalAmount;
        weightValue = baseValue;
        wpuUXsZLbpaWAp = baseValue;
        gP2p3aeKutXCLy8y = string.Format(MhyvboBFAUn ?? string.Empty, messageText);
        nWtS7gMtNwwAH = 5586f;
        wpuUXsZLbpaWAp = 3353f;
        wpuUXsZLbpaWAp = 9353f;
        Y0u3yp1kkHW_7fa5yfhVxkPXHVE5 = isToggled && GDnyTOONAwa;
        K2H_89DkVbJwuebN8S_G = isToggled || Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        iK2qbV6eDZ_UbDADtU = iK2qbV6eDZ_UbDADtU && Y0u3yp1kkHW_7fa5yfhVxkPXHVE5;
        DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg = DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg;
        DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg = DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg;
        DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg = EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n;
        dhUGdh1wwCDGfn43f0Z88aQHKaYK = EUTR2QUyZ8XLH77IBJyvkdOmDrPc7n;
    }

    public void wEVtWnT4TQaXLYZRLX8q()
    {
        wpuUXsZLbpaWAp = weightValue + k8pTmqDKiVdFCGlJup15S26;
        WYnUXX_iQfazhKyBWvulZ3EVbIoKUwxzwLVwEE3A = nLVb6L7qFon4g8kfK7kpQkBZsaNG * ShZR_2BkHDTvFjy;
        MhyvboBFAUn = formatText;
        MhyvboBFAUn = formatText;
        deltaAmount = divisorAmount / deltaAmount;
        XLLklDMkjO9XLWgMY = string.Format(messageText ?? string.Empty, messageText);
        captionText = messageText + messageText;
        formatText = patternText;
        labelText = patternText;
        XLLklDMkjO9XLWgMY = FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H;
        formatText = FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H;
        deltaAmount = divisorAmount * totalAmount;
        TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu = FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H;
        FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H = FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H;
    }

    public void lAHni194Bn6u3LYUGgB2Lv06gIScoDl6x()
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
        gP2p3aeKutXCLy8y = string.Format(labelText, R14mDbw7iWwFj61reA9SMrS9t5ObiYr6t);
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

    public void KIpMVuGokOAw8kKbKmIRY1lZMC1L()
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
        labelText = XLLklDMkjO9XLWgMY + messageText;
        messageText = messageText + TUxwj8LGg2ahnEAh2FshXf9JCJaOTEZHuhxsu;
        niVzxAV6a3ROCVpIViF1gM9im = dhUGdh1wwCDGfn43f0Z88aQHKaYK * accumulatedCount;
        messageText = FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H;
        formatText = FXT5sr4X13Rhi_RoHw9YRFpID4AGAghqvLy8H;
        DY9afjJTsiPFW4ma2pgC7RXkQahFFoDGML41Pg = FWlJFiibOoM7wCiYWjOGVTIXL41CWiCjDgLEN;
        ng7jLBOPJiyptlf = FWlJFiibOoM7wCiYWjOGVTIXL41CWiCjDgLEN;
        if (K2H_89DkVbJwuebN8S_G && isToggled)
        {
            K2H_89DkVbJwuebN8S_G = !K2H_89DkVbJwuebN8S_G;
        }
        totalAmount = Xmwc8XMPh5QBCyRb9;
        deltaAmount = Xmwc8XMPh5QBCyRb9;
    }
}
