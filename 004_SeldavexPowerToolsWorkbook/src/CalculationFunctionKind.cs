namespace Seldavex.PowerTools.Workbook
{
    /// <summary>The group a calculation function belongs to.</summary>
    public enum CalculationFunctionKind
    {
        Number,
        String,
        Date,
        TypeConversion,
        Logical,
        Aggregate,
        PassThrough,
        User,
        TableCalculation,
        Additional,
        GoogleBigQuery,
    }
}
