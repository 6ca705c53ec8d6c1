// Stand-in for Excel's automation enums (NetOffice.ExcelApi.Enums): only the values src/ uses.
namespace NetOffice.ExcelApi.Enums;

public enum XlDirection
{
    xlDown = -4121,
    xlToLeft = -4159,
    xlToRight = -4161,
    xlUp = -4162
}

public enum XlFileFormat
{
    xlExcel8 = 56
}

public enum XlWBATemplate
{
    xlWBATWorksheet = -4167
}
