// Stand-in for Word's automation enums (NetOffice.WordApi.Enums): only the values src/ uses.
namespace NetOffice.WordApi.Enums;

public enum WdExportFormat
{
    wdExportFormatPDF = 17
}

public enum WdExportOptimizeFor
{
    wdExportOptimizeForPrint = 0
}

public enum WdParagraphAlignment
{
    wdAlignParagraphLeft = 0,
    wdAlignParagraphCenter = 1,
    wdAlignParagraphRight = 2,
    wdAlignParagraphJustify = 3
}

public enum WdStoryType
{
    wdMainTextStory = 1
}

public enum WdUnderline
{
    wdUnderlineNone = 0,
    wdUnderlineSingle = 1
}
