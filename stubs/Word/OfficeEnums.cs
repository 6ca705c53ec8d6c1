// Stand-in for Office's shared automation enums (NetOffice.OfficeApi.Enums): only the values src/ uses.
namespace NetOffice.OfficeApi.Enums;

public enum MsoTriState
{
    msoTrue = -1,
    msoFalse = 0
}

public enum MsoScaleFrom
{
    msoScaleFromTopLeft = 0
}
