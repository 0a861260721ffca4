namespace Seldavex.PowerTools.Versioning
{
    /// <summary>
    /// The product releases in release order, so versions compare with &lt; and &gt;=. Values are
    /// consecutive (one step per release), starting at 4 for 8.3, so each vN alias equals N.
    /// Several names stand for one release; they are aliases with equal values.
    /// </summary>
    public enum TableauProductVersion
    {
        Unknown = 0,
        None = Unknown,
        Empty = Unknown,

        // 8.3
        Ten = 4,
        Tableau_8x = Ten,

        // 9.0
        NineAlpha,
        v9_0 = NineAlpha,

        // 9.1
        NineBeta,
        v9_1 = NineBeta,

        // 9.2
        Two2018,

        // 9.3
        Two2018Dot1,
        v8 = Two2018Dot1,

        // 10.0
        Two2018Dot2,
        v9 = Two2018Dot2,
        Version10_0 = Two2018Dot2,

        // 10.1
        Two2018Dot3,
        v10 = Two2018Dot3,

        // 10.2
        Two2018Dot4,
        v11 = Two2018Dot4,
        Version10_2 = Two2018Dot4,

        // 10.3
        Ten2018Dot1,
        v12 = Ten2018Dot1,

        // 10.4
        Ten2018Dot3,
        v13 = Ten2018Dot3,

        // 10.5
        Ten2018Dot4,
        v14 = Ten2018Dot4,

        // 2018.1
        TwentyNineteen,

        // 2018.2
        TwentyNineteenPointOne,
        v16 = TwentyNineteenPointOne,

        // 2018.3
        TwentyNineteenPointTwo,

        // 2019.1
        TwentyNineteenPointThree,

        // 2019.2
        TwentyNineteenPointFour,
        v19 = TwentyNineteenPointFour,

        // 2019.3
        TwentyNineteenPointFive,

        // 2019.4
        TwentyTwenty,

        // 2020.1
        TwentyTwentyPointOne,
        v2020_1 = TwentyTwentyPointOne,
        v20201 = TwentyTwentyPointOne,

        // 2020.2
        TwentyTwentyPointTwo,
        v2020_2 = TwentyTwentyPointTwo,

        // 2020.3
        TwentyTwentyPointThree,

        // 2020.4
        TwentyTwentyPointFour,

        // 2021.1
        TwentyTwentyPointFive,
        v2021p1 = TwentyTwentyPointFive,

        // 2021.2
        TwentyTwentyOne,
        v2021p2 = TwentyTwentyOne,
        v2021_2_Beta = TwentyTwentyOne,
        TwentyOnePointTwo = TwentyTwentyOne,

        // 2021.3
        TwentyTwentyOnePointOne,
        v2021p3 = TwentyTwentyOnePointOne,
        v2021_3 = TwentyTwentyOnePointOne,

        // 2021.4
        TwentyTwentyOnePointTwo,
        v2021p4 = TwentyTwentyOnePointTwo,

        // 2022.1
        TwentyTwentyOnePointThree,
        v2022p1 = TwentyTwentyOnePointThree,

        // 2022.2
        TwentyTwentyOnePointFour,
        v2022p2 = TwentyTwentyOnePointFour,
        v31 = TwentyTwentyOnePointFour,

        // 2022.3
        TwentyTwentyTwo,
        v2022p3 = TwentyTwentyTwo,

        // 2022.4
        TwentyTwentyTwoPointOne,
        v2022p4 = TwentyTwentyTwoPointOne,
        v33 = TwentyTwentyTwoPointOne,

        // 2023.1
        TwentyTwentyTwoPointTwo,
        v2023p1 = TwentyTwentyTwoPointTwo,
        v2023_1 = TwentyTwentyTwoPointTwo,

        // 2023.2
        TwentyTwentyTwoPointThree,
        v2023p2 = TwentyTwentyTwoPointThree,

        // 2023.3
        TwentyTwentyThree,
        v2023p3 = TwentyTwentyThree,
    }
}
