/*
 * Wraps a single Excel range and exposes its font, formula, alignment, number format, text and
 * value. Every property accessor first calls CheckDocument, and throws InvalidOperationException
 * if it reports false. Setters turn a COMException into a ComInteropException that keeps the COM
 * error as its inner exception. Getters do not catch COM errors, so those reach the caller
 * unchanged. ExcelWorksheet.GetRange builds instances through the internal constructor, and
 * Dispose only records that it ran.
 */
using System.Runtime.InteropServices;
using NetOffice.ExcelApi;

namespace GallaTor.Office.Interop;

/// <summary>
/// Représente une plage dans une feuille de calcul.
/// </summary>
public sealed class ExcelRange : IDisposable
{
    /// <summary>
    /// The constructor rejects null and the field is readonly, so the wrapped range stays non-null
    /// for the object's whole life.
    /// </summary>
    private readonly Range _excelRange;
    private bool _disposedValue;

    internal ExcelRange(Range excelRange)
    {
        // ExcelWorksheet.GetRange passes only a non-null Range here, because it returns null
        // itself when the range it looked up is null.
        _excelRange = excelRange ?? throw new ArgumentNullException(nameof(excelRange));
    }

    #region Interface publique

    /// <summary>
    /// La police de caractères de la plage.
    /// </summary>
    public object Font
    {
        get
        {
            // Gives back the underlying COM font object untyped. Callers must cast it to set bold,
            // size and similar properties.
            if (CheckDocument())
            {
                return _excelRange.Font;
            }
            else
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
        }
    }

    /// <summary>
    /// Cette méthode permet d'accèder à la valeur d'une cellule en type FormuleR1C1
    /// </summary>
    public object FormulaR1C1
    {
        get
        {
            if (CheckDocument())
            {
                return _excelRange.FormulaR1C1;
            }
            else
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
        }
        set
        {
            if (CheckDocument() is false)
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
            try
            {
                // A COM error here is reported with the Value error message, not a message
                // specific to the formula.
                _excelRange.FormulaR1C1 = value;
            }
            catch (COMException Err)
            {
                throw new ComInteropException(CB_Office_Interop.ExcelRange_Value_ComInteropException, Err);
            }
        }
    }

    /// <summary>
    /// Lit ou définir l’alignement horizontale du texte d’une plage.
    /// </summary>
    public XlHorizontalTextAlign HorizontalAlignment
    {
        get
        {
            if (CheckDocument())
            {
                // The underlying property is untyped, so the getter casts it to the enum. The
                // setter below assigns the enum value directly.
                return (XlHorizontalTextAlign)_excelRange.HorizontalAlignment;
            }
            else
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
        }
        set
        {
            if (CheckDocument() is false)
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
            try
            {
                // A rejected alignment value from Excel arrives as a COMException. It is rethrown
                // with the alignment-specific message.
                _excelRange.HorizontalAlignment = value;
            }
            catch (COMException Err)
            {
                throw new ComInteropException(CB_Office_Interop.ExcelRange_HorizontalAlignment_ComInteropException, Err);
            }
        }
    }

    /// <summary>
    /// Cette méthode permet d'accèder au format d’affichage d’une cellule ou d’une plage.
    /// </summary>
    public object NumberFormat
    {
        get
        {
            if (CheckDocument())
            {
                // Returns the format code in the invariant (English) notation, unlike
                // NumberFormatLocal, which uses the user's language settings.
                return _excelRange.NumberFormat;
            }
            else
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
        }
        set
        {
            if (CheckDocument() is false)
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
            try
            {
                _excelRange.NumberFormat = value;
            }
            catch (COMException Err)
            {
                throw new ComInteropException(CB_Office_Interop.ExcelRange_NumberFormat_ComInteropException, Err);
            }
        }
    }

    /// <summary>
    /// Lit ou définit le format de nombre d’un Range, dans le langage utilisateur.
    /// </summary>
    public object NumberFormatLocal
    {
        get
        {
            if (CheckDocument())
            {
                return _excelRange.NumberFormatLocal;
            }
            else
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
        }
        set
        {
            if (CheckDocument() is false)
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
            try
            {
                _excelRange.NumberFormatLocal = value;
            }
            catch (COMException Err)
            {
                // The NumberFormat error message is reused for the local variant, so both setters
                // report failures the same way.
                throw new ComInteropException(CB_Office_Interop.ExcelRange_NumberFormat_ComInteropException, Err);
            }
        }
    }

    /// <summary>
    /// Renvoie le texte tel qu’il apparaît à l’écran. Lecture seule. Variant.
    /// </summary>
    public object Text
    {
        get
        {
            if (CheckDocument())
            {
                // Read-only, with no setter. It returns the displayed text, so the result depends
                // on the cell's number format and column width.
                return _excelRange.Text;
            }
            else
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
        }
    }

    /// <summary>
    /// Valeur d’une cellule.
    /// </summary>
    public object Value
    {
        get
        {
            if (CheckDocument())
            {
                // In Excel's object model, Value converts date and currency cells to dates and
                // decimals, while Value2 returns them as plain numbers.
                return _excelRange.Value;
            }
            else
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
        }
        set
        {
            if (CheckDocument() is false)
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
            try
            {
                // Writing to a multi-cell range assigns the value or array to the whole range
                // through the single COM call.
                _excelRange.Value = value;
            }
            catch (COMException Err)
            {
                throw new ComInteropException(CB_Office_Interop.ExcelRange_Value_ComInteropException, Err);
            }
        }
    }

    /// <summary>
    /// Cette propriété permet d'accèder à la valeur d’une plage.
    /// </summary>
    public object Value2
    {
        get
        {
            if (CheckDocument())
            {
                // Returns dates as serial numbers. This avoids the conversions Value performs.
                return _excelRange.Value2;
            }
            else
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
        }
        set
        {
            if (CheckDocument() is false)
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
            try
            {
                _excelRange.Value2 = value;
            }
            catch (COMException Err)
            {
                // Shares the Value error message, so callers cannot tell from the message which of
                // the two value properties failed.
                throw new ComInteropException(CB_Office_Interop.ExcelRange_Value_ComInteropException, Err);
            }
        }
    }

    /// <summary>
    /// Lit ou définir l’alignement vertical du texte d’une plage.
    /// </summary>
    public XlVerticalTextAlign VerticalAlignment
    {
        get
        {
            if (CheckDocument())
            {
                // Cast from the untyped COM property value, in the same way as
                // HorizontalAlignment.
                return (XlVerticalTextAlign)_excelRange.VerticalAlignment;
            }
            else
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
        }
        set
        {
            if (CheckDocument() is false)
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelRange_RangeAccessFailed);
            }
            try
            {
                _excelRange.VerticalAlignment = value;
            }
            catch (COMException Err)
            {
                throw new ComInteropException(CB_Office_Interop.ExcelRange_VerticalAlignment_ComInteropException, Err);
            }
        }
    }

    #endregion Interface publique

    #region Code auxiliaire

    #region Dispose pattern

    /// <summary>
    /// Libère les resources non managées et Microsoft.Office.Interop.Excel.
    /// </summary>
    public void Dispose()
    {
        // Ne changez pas ce code. Placez le code de nettoyage dans la méthode 'Dispose(bool disposing)'
        Dispose(true);
        // Marks the object as needing no finalization once Dispose has run.
        GC.SuppressFinalize(this);
    }

    private bool CheckDocument()
    {
        // Only checks the wrapped range for null. It does not look at _disposedValue, so accessors
        // keep working after Dispose.
        return _excelRange is not null;
    }

    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
        }
        // The flag is set on every call, so calling Dispose more than once has no further effect.
        _disposedValue = true;
    }

    #endregion Dispose pattern

    #endregion Code auxiliaire
}
