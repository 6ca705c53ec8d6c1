/*
 * Wraps one open Word document, reached through NetOffice COM objects, together with the Word
 * application that owns it. Every document operation first checks that the document reference is
 * still set, then makes the COM call and turns any COMException into a ComInteropException whose
 * formatted message names the argument involved. Table helpers use SelectTableau to find the first
 * table inside a named bookmark. They then act on that table directly, or they select part of it
 * and work through the application's shared Selection. Close closes without saving, raises
 * DocumentClosed and clears the reference. After that, methods that check the document throw,
 * margin getters return 0 and margin setters do nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using GallaTor.Extensions;
using NetOffice.OfficeApi.Enums;
using NetOffice.WordApi;
using NetOffice.WordApi.Enums;

namespace GallaTor.Office.Interop;

/// <summary>
/// Représente un document Word en cours d'utilisation, assure la gestion des accès à
/// l'interface COM et la libération des instances des objets COM en cours d'utilisation.
/// </summary>
public sealed class WordDocument : IWordDocument, IDisposable
{
    #region Membres privés

    /// <summary>
    /// Set by Dispose(bool) only after Close has returned normally. Close therefore runs once
    /// through Dispose, and runs again on a later Dispose if it threw the first time.
    /// </summary>
    private bool _disposedValue;
    /// <summary>
    /// A null value means the document is closed. Close sets it to null and CheckDocument tests it,
    /// so it is the single flag every operation relies on.
    /// </summary>
    private Document _wordDocument;

    #endregion
    #region Constructeurs

    /// <summary>
    /// Both COM objects are required. The document cannot be replaced afterwards; Close can only
    /// clear it.
    /// </summary>
    internal WordDocument(Document wordDocument, WordApplication wordApplication)
    {
        // Liaisons avec les objets COM
        _wordDocument = wordDocument ?? throw new ArgumentNullException(nameof(wordDocument));
        WordApplication = wordApplication ?? throw new ArgumentNullException(nameof(wordApplication));
    }

    #endregion
    #region Evènements

    /// <summary>
    /// Raised by Close after Word has closed the document. The argument carries the document's full
    /// name, which is read before the close call.
    /// </summary>
    public event EventHandler<DocumentEventArgs> DocumentClosed;

    #endregion

    #region Propriétés

    /// <summary>
    /// Like the other margin and distance properties below, it reads and writes the document's
    /// PageSetup. With no document or no PageSetup, the getter returns 0 and the setter ignores the
    /// value without throwing, unlike the methods, which throw ComInteropException.
    /// </summary>
    public float BottomMargin
    {
        get => _wordDocument?.PageSetup is not null ? _wordDocument.PageSetup.BottomMargin : 0f;
        set
        {
            if (_wordDocument?.PageSetup is not null)
            {
                _wordDocument.PageSetup.BottomMargin = value;
            }
        }
    }

    public float FooterDistance
    {
        get => _wordDocument?.PageSetup is not null ? _wordDocument.PageSetup.FooterDistance : 0f;
        set
        {
            if (_wordDocument?.PageSetup is not null)
            {
                _wordDocument.PageSetup.FooterDistance = value;
            }
        }
    }

    public float HeaderDistance
    {
        get => _wordDocument?.PageSetup is not null ? _wordDocument.PageSetup.HeaderDistance : 0f;
        set
        {
            if (_wordDocument?.PageSetup is not null)
            {
                _wordDocument.PageSetup.HeaderDistance = value;
            }
        }
    }

    public float LeftMargin
    {
        get => _wordDocument?.PageSetup is not null ? _wordDocument.PageSetup.LeftMargin : 0f;
        set
        {
            if (_wordDocument?.PageSetup is not null)
            {
                _wordDocument.PageSetup.LeftMargin = value;
            }
        }
    }

    public float RightMargin
    {
        get => _wordDocument?.PageSetup is not null ? _wordDocument.PageSetup.RightMargin : 0f;
        set
        {
            if (_wordDocument?.PageSetup is not null)
            {
                _wordDocument.PageSetup.RightMargin = value;
            }
        }
    }

    public float TopMargin
    {
        get => _wordDocument?.PageSetup is not null ? _wordDocument.PageSetup.TopMargin : 0f;
        set
        {
            if (_wordDocument?.PageSetup is not null)
            {
                _wordDocument.PageSetup.TopMargin = value;
            }
        }
    }

    /// <summary>
    /// Used by the internal PrintOut to change the active printer. The shown code assigns it only
    /// in the constructor, and CheckApplication tests it for null.
    /// </summary>
    public WordApplication WordApplication { get; private set; }

    #endregion

    #region Méthodes publiques

    /// <summary>
    /// Returns the text of the range covered by the named bookmark. Null or empty names raise
    /// ArgumentNullException, and a closed document raises ComInteropException. A COM failure
    /// during the lookup is rethrown with the bookmark name in the message.
    /// </summary>
    public string BookmarkGetTexte(string bookmarkId)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            return _wordDocument.Bookmarks[bookmarkId].Range.Text;
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_BookmarkGetTexte_ComInteropException.ToFormatInvariant(bookmarkId), exc);
        }
    }

    /// <summary>
    /// Replaces the bookmark's text, then adds a bookmark with the same name spanning exactly the
    /// new text. The name therefore still encloses the inserted value, and later reads or writes
    /// through it see the whole value. An empty texte is rejected with ArgumentNullException, so
    /// this method cannot clear a bookmark.
    /// </summary>
    public void BookmarkSetTexte(string bookmarkId, string texte)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        if (string.IsNullOrEmpty(texte))
        {
            throw new ArgumentNullException(nameof(texte));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            var book = _wordDocument.Bookmarks[bookmarkId];
            // The story type and the start position are read before the text is replaced, because
            // the rebuilt range must be placed from the bookmark's original position.
            var storyType = book.StoryType;
            var bookMarkStart = book.Start;
            // Insertion du texte pour agrandissement du bookmark nommé
            book.Range.Text = texte;
            // Création du nouveau range pour le bookmark nommé à partir
            // de la position initiale du bookmark nommé
            var range = _wordDocument.StoryRanges[storyType];
            // The range is taken from the same story as the bookmark, such as the main text or a
            // header, so that the positions refer to that story. Example: start 120 and texte
            // "ABCDEF" of length 6 give the range 120 to 126.
            range.SetRange(bookMarkStart, bookMarkStart + texte.Length);
            // Ajout du nouveau bookmark nommé
            _wordDocument.Bookmarks.Add(bookmarkId, range);
        }
        catch (COMException exc)
        {
            throw new ComInteropException(
                CB_Office_Interop.WordDocument_BookmarkSetTexte_ComInteropException.ToFormatInvariant(bookmarkId), exc);
        }
    }

    /// <summary>
    /// Closes without saving changes, because false is passed as SaveChanges. If no document is
    /// held, the method does nothing, so repeated calls are harmless.
    /// </summary>
    public void Close()
    {
        try
        {
            if (_wordDocument != null)
            {
                // The name is captured first so that it can be passed to DocumentClosed once the
                // document is gone.
                var documentName = _wordDocument.FullName;
                _wordDocument.Close(false);
                // Handlers run while the field is still set. If Word's Close throws, the event is
                // not raised and the field keeps its value.
                OnDocumentClosed(new DocumentEventArgs(documentName));
                _wordDocument = null;
            }
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_Close_ComInteropException, exc);
        }
    }

    /// <summary>
    /// Libère les ressources affectées au document COM Word, en application du design pattern 'Dispose'
    /// </summary>
    public void Dispose()
    {
        // Delegates to Dispose(bool), which closes the document without saving.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Exports to PDF without opening the result afterwards, optimized for printing. The file name
    /// is passed unchecked to Word.
    /// </summary>
    public void ExportAsPdf(string fileName)
    {
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            _wordDocument.ExportAsFixedFormat(fileName, WdExportFormat.wdExportFormatPDF, false, WdExportOptimizeFor.wdExportOptimizeForPrint);
        }
        catch (COMException exc)
        {
            throw new ComInteropException(
                CB_Office_Interop.WordDocument_ExportAsPdf_ComInteropException.ToFormatInvariant(fileName), exc);
        }
    }

    /// <summary>
    /// Returns the Result text of the named form field. A COM failure is rethrown with the field
    /// name in the message.
    /// </summary>
    public string FormFieldGetValue(string fieldName)
    {
        if (string.IsNullOrEmpty(fieldName))
        {
            throw new ArgumentNullException(nameof(fieldName));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            return _wordDocument.FormFields[fieldName].Result;
        }
        catch (COMException exc)
        {
            throw new ComInteropException(
                CB_Office_Interop.WordDocument_FormFieldGetValue_ComInteropException.ToFormatInvariant(fieldName), exc);
        }
    }

    /// <summary>
    /// Writes value into the named form field's Result. Unlike the bookmark setter, value is not
    /// checked, so null or empty values go straight to Word.
    /// </summary>
    public void FormFieldSetValue(string fieldName, string value)
    {
        if (string.IsNullOrEmpty(fieldName))
        {
            throw new ArgumentNullException(nameof(fieldName));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            _wordDocument.FormFields[fieldName].Result = value;
        }
        catch (COMException exc)
        {
            throw new ComInteropException(
                CB_Office_Interop.WordDocument_FormFieldSetValue_ComInteropException.ToFormatInvariant(fieldName), exc);
        }
    }

    /// <summary>
    /// Passes false as Word's first PrintOut argument, which Word treats as Background.
    /// </summary>
    public void PrintOut(string printerName)
    {
        PrintOut(printerName, false);
    }

    /// <summary>
    /// Saves under the given name through Word's SaveAs with no other arguments, so Word chooses
    /// the format.
    /// </summary>
    public void SaveAs(string fileName)
    {
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            _wordDocument.SaveAs(fileName);
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_SaveAs_ComInteropException.ToFormatInvariant(fileName), exc);
        }
    }

    public void Select()
    {
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            _wordDocument.Select();
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_Select_ComInteropException, exc);
        }
    }

    /// <summary>
    /// Scales the shape's height by the factor relative to its current size, because
    /// RelativeToOriginalSize is msoFalse. The top-left corner stays fixed. Example: a height of
    /// 100 with scale 1.5 becomes 150, and a second call with 1.5 gives 225. shapeIndex follows
    /// Word's 1-based Shapes collection.
    /// </summary>
    public void ShapeScaleHeight(int shapeIndex, float scale)
    {
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            _wordDocument.Shapes[shapeIndex].ScaleHeight(scale, MsoTriState.msoFalse, MsoScaleFrom.msoScaleFromTopLeft);
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_ShapeScaleHeight_ComInteropException.ToFormatInvariant(shapeIndex), exc);
        }
    }

    /// <summary>
    /// Shows or hides every shape in the bookmarked range at once through its ShapeRange.
    /// </summary>
    public void ShapeSetVisible(string bookmarkId, bool visibility)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            var shapeRange = _wordDocument.Bookmarks[bookmarkId].Range.ShapeRange;
            // When no ShapeRange is returned, a ComInteropException is thrown. It is not a
            // COMException, so the catch below lets it through with its own localization message.
            if (shapeRange == null)
            {
                throw new ComInteropException(CB_Office_Interop.WordDocument_ShapeSetVisible_ComInteropException_Localization.ToFormatInvariant(bookmarkId));
            }
            shapeRange.Visible = visibility ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_ShapeSetVisible_ComInteropException.ToFormatInvariant(bookmarkId), exc);
        }
    }

    /// <summary>
    /// Acts on a single shape chosen by its index in the document's Shapes collection instead of by
    /// bookmark.
    /// </summary>
    public void ShapeSetVisible(int shapeIndex, bool visibility)
    {
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            _wordDocument.Shapes[shapeIndex].Visible = visibility ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_ShapeSetVisible_ComInteropException_Shape.ToFormatInvariant(shapeIndex), exc);
        }
    }

    /// <summary>
    /// Selects row ligneIndex of the bookmarked table, then inserts nbLignes rows below it through
    /// the application Selection. This moves Word's selection. Failures from SelectTableau and from
    /// COM are both wrapped with the same message, which is formatted with nbLignes then
    /// ligneIndex.
    /// </summary>
    public void TableauAjouterLignesDessous(string bookmarkId, int ligneIndex, int nbLignes)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            var tableau = SelectTableau(bookmarkId);
            tableau.Rows[ligneIndex].Select();
            _wordDocument.Application.Selection.InsertRowsBelow(nbLignes);
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauAjouterLignesDessous_ComInteropException.ToFormatInvariant(nbLignes, ligneIndex), exc);
        }
        catch (ComInteropException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauAjouterLignesDessous_ComInteropException.ToFormatInvariant(nbLignes, ligneIndex), exc);
        }
    }

    /// <summary>
    /// Copies one cell to another through Word's Selection, which goes through the clipboard and
    /// replaces what it held. The source must be selected and copied before the destination is
    /// selected, because both steps share the one application Selection.
    /// </summary>
    public void TableauCopieCellule(string bookmarkId, int ligneIndexSource, int colonneIndexSource, int ligneIndexDestination, int colonneIndexDestination)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            var tableau = SelectTableau(bookmarkId);
            tableau.Rows[ligneIndexSource].Cells[colonneIndexSource].Select();
            _wordDocument.Application.Selection.Copy();

            tableau.Rows[ligneIndexDestination].Cells[colonneIndexDestination].Select();
            _wordDocument.Application.Selection.Paste();
        }
        catch (ComInteropException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauCopieCellule_ComInteropException.ToFormatInvariant(ligneIndexSource,
                colonneIndexSource, ligneIndexDestination, colonneIndexDestination), exc);
        }
        catch (COMException exc)
        {
            throw new ComInteropException(
                CB_Office_Interop.WordDocument_TableauCopieCellule_ComInteropException.ToFormatInvariant(ligneIndexSource,
                    colonneIndexSource, ligneIndexDestination, colonneIndexDestination), exc);
        }
    }

    /// <summary>
    /// Selects the whole column colonneIndex of the bookmarked table and calls Delete on that
    /// selection. Both kinds of failure are wrapped with a message that names the column index.
    /// </summary>
    public void TableauEffaceContenuColonne(string bookmarkId, int colonneIndex)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            var tableau = SelectTableau(bookmarkId);
            tableau.Columns[colonneIndex].Select();
            _wordDocument.Application.Selection.Delete();
        }
        catch (ComInteropException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauEffaceContenuColonne_ComInteropException.ToFormatInvariant(colonneIndex), exc);
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauEffaceContenuColonne_ComInteropException.ToFormatInvariant(colonneIndex), exc);
        }
    }

    /// <summary>
    /// Same as the column variant, but it selects row ligneIndex before deleting the selection.
    /// </summary>
    public void TableauEffaceContenuLigne(string bookmarkId, int ligneIndex)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            var tableau = SelectTableau(bookmarkId);
            tableau.Rows[ligneIndex].Select();
            _wordDocument.Application.Selection.Delete();
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauEffaceContenuLigne_ComInteropException.ToFormatInvariant(ligneIndex), exc);
        }
        catch (ComInteropException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauEffaceContenuLigne_ComInteropException.ToFormatInvariant(ligneIndex), exc);
        }
    }

    /// <summary>
    /// Returns the row count of the first table in the bookmark. nb is declared outside the try so
    /// that it is returned only when no exception was wrapped.
    /// </summary>
    public int TableauNombreLignes(string bookmarkId)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        int nb;
        try
        {
            var tableau = SelectTableau(bookmarkId);
            nb = tableau.Rows.Count;
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauNombreLignes_ComInteropException, exc);
        }
        catch (ComInteropException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauNombreLignes_ComInteropException, exc);
        }
        return nb;
    }

    /// <summary>
    /// Selects one cell and sets the Selection's text to valeur, replacing the cell's content. The
    /// message arguments are in the order column, row, value.
    /// </summary>
    public void TableauSetValeurCellule(string bookmarkId, int ligneIndex, int colonneIndex, string valeur)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            var tableau = SelectTableau(bookmarkId);
            tableau.Rows[ligneIndex].Cells[colonneIndex].Select();
            _wordDocument.Application.Selection.Text = valeur;
        }
        catch (ComInteropException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauSetValeurCellule_ComInteropException.ToFormatInvariant(colonneIndex, ligneIndex, valeur), exc);
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauSetValeurCellule_ComInteropException.ToFormatInvariant(colonneIndex, ligneIndex, valeur), exc);
        }
    }

    /// <summary>
    /// Unlike the other table edits, this calls Delete on the row object itself, so Word's
    /// selection is not moved.
    /// </summary>
    public void TableauSupprimeLigne(string bookmarkId, int ligneIndex)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            var tableau = SelectTableau(bookmarkId);
            tableau.Rows[ligneIndex].Delete();
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauSupprimeLigne_ComInteropException.ToFormatInvariant(ligneIndex), exc);
        }
        catch (ComInteropException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_TableauSupprimeLigne_ComInteropException.ToFormatInvariant(ligneIndex), exc);
        }
    }

    /// <summary>
    /// Writes at the current application Selection. The text is typed first. Style, alignment and
    /// spacing are then applied while the selection is still in that paragraph, and TypeParagraph
    /// ends it so the next call starts a new paragraph.
    /// </summary>
    [SuppressMessage("Design", "CA1031:Ne pas intercepter les types d'exception générale", Justification = "Impossible de savoir les exceptions levées par l'application Office")]
    [SuppressMessage("Minor Code Smell", "S1181:Les objets Throwable et Error ne doivent pas être interceptés directement", Justification = "Idem intercepter les types d'exception générale")]
    public void WriteParagraph(string texte, string nomStyle, Font font, TextAlign textAlign, float spaceBefore, float spaceAfter)
    {
        ArgumentNullException.ThrowIfNull(font);
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        try
        {
            var selection = _wordDocument.Application.Selection;
            selection.TypeText(texte);
            // GetStyle rewrites the named style's font every time. Any text already using that
            // style picks up the new font as well.
            selection.Style = GetStyle(nomStyle, font);
            var pf = selection.ParagraphFormat;
            switch (textAlign)
            {
                case TextAlign.Left:
                    pf.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                    break;
                case TextAlign.Center:
                    pf.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                    break;
                case TextAlign.Right:
                    pf.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
                    break;
                case TextAlign.Justify:
                    pf.Alignment = WdParagraphAlignment.wdAlignParagraphJustify;
                    break;
                // Any TextAlign value not listed falls back to left alignment.
                default:
                    pf.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                    break;
            }
            pf.SpaceBefore = spaceBefore;
            pf.SpaceAfter = spaceAfter;
            selection.TypeParagraph();
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WriteParagraph_ComInteropException, exc);
        }
    }

    #endregion

    #region Méthodes internes

    /// <summary>
    /// Changes the Word application's active printer before printing. The change applies to the
    /// whole application, not only to this document, and stays in effect after the call. The
    /// application check comes after the document check, so a closed document is reported first.
    /// Exceptions other than COMException are rethrown unchanged.
    /// </summary>
    internal void PrintOut(string printerName, bool bSuspendExec)
    {
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        if (!CheckApplication())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordAppAccessFailed);
        }
        try
        {
            WordApplication.ChangeActivePrinter(printerName);
            _wordDocument.PrintOut(bSuspendExec);
        }
        catch (COMException exc)
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_PrintOut_ComInteropException, exc);
        }
        catch
        {
            throw;
        }
    }

    #endregion
    #region Méthodes privées

    private bool CheckApplication()
    {
        return WordApplication != null;
    }

    private bool CheckDocument()
    {
        return _wordDocument != null;
    }

    /// <summary>
    /// The disposing flag is not used. Only the guard decides whether Close runs.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            Close();
        }
        _disposedValue = true;
    }

    /// <summary>
    /// Looks the style up by name. If the lookup throws anything, a style with that name is created
    /// instead. Either way, the font name, size, bold, italic and single or no underline are copied
    /// from the Font onto the Word style. Bold and Italic are passed as 1 or 0 because Word's API
    /// takes integers for them.
    /// </summary>
    private Style GetStyle(string nomStyle, Font font)
    {
        if (!CheckDocument())
        {
            throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
        }
        Style style;
        try
        {
            style = _wordDocument.Styles[nomStyle];
        }
        catch
        {
            style = _wordDocument.Styles.Add(nomStyle);
        }
        var fontWord = style.Font;
        fontWord.Name = font.Name;
        fontWord.Size = font.Size;
        fontWord.Bold = font.Bold ? 1 : 0;
        fontWord.Italic = font.Italic ? 1 : 0;
        fontWord.Underline = font.Underline ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
        return style;
    }

    private void OnDocumentClosed(DocumentEventArgs e)
    {
        DocumentClosed?.Invoke(this, e);
    }

    /// <summary>
    /// Returns the first table, at Word index 1, inside the bookmark's range. A null result raises
    /// ComInteropException naming the bookmark, and callers wrap that in their own message. It also
    /// checks for a closed document itself, so it can be called without an earlier check.
    /// </summary>
    private Table SelectTableau(string bookmarkId)
    {
        if (string.IsNullOrEmpty(bookmarkId))
        {
            throw new ArgumentNullException(nameof(bookmarkId));
        }
        Table tableau;
        try
        {
            if (!CheckDocument())
            {
                throw new ComInteropException(CB_Office_Interop.WordDocument_WordDocAccessFailed);
            }
            tableau = _wordDocument.Bookmarks[bookmarkId].Range.Tables[1];
            if (tableau == null)
            {
                throw new ComInteropException(CB_Office_Interop.WordDocument_SelectTableau_ComInteropException.ToFormatInvariant(bookmarkId));
            }
        }
        catch
        {
            throw;
        }
        return tableau;
    }

    #endregion
}
