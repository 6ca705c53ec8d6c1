/*
 * Base for OpenXml mail merges that may still need Word. Before printing, it starts a Word
 * instance only when at least one loaded document is an Office document, and points it at the
 * chosen printer. After printing it quits and releases that instance. One field holds the
 * instance, shared by the open, close and dispose paths.
 */
using System;
using GallaTor.Objets.Core;
using GallaTor.Office.Interop;
using GallaTor.UI.Core;

namespace GallaTor.Objets.Editions;

public abstract class BaseOfficeOpenXmlPublipostage<TEntity> : BaseOfficePublipostage<TEntity>, IDisposable
    where TEntity : DataEntity
{
    private bool _disposedValue;

    private WordApplication? _wordApplication;

    protected BaseOfficeOpenXmlPublipostage(IServiceProvider services) : base(services)
    {
    }

    protected virtual bool OfficeProgramVisible => false;

    public void Dispose()
    {
        // Ne changez pas ce code. Placez le code de nettoyage dans la méthode 'Dispose(bool disposing)'
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected override void CloseExternalApplicationAfterPrint()
    {
        CloseOfficeProgs();
        base.CloseExternalApplicationAfterPrint();
    }

    /// <summary>
    /// Only the first call coming from Dispose releases Word, and it does so without calling Quit.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                _wordApplication?.Dispose();
            }

            _disposedValue = true;
        }
    }

    /// <summary>
    /// Stops with false before calling the base when there are no groups or Word could not start;
    /// the printer is changed only when Word exists and NewPrinter is not null or empty.
    /// </summary>
    protected override bool OpenExternalApplicationBeforePrint(ChoosePrinterEventArgs e, bool bWithStatusText)
    {
        ArgumentNullException.ThrowIfNull(e);
        if (!OpenOfficeProgs(bWithStatusText))
        {
            return false;
        }

        if (_wordApplication is not null & !string.IsNullOrEmpty(e.NewPrinter))
        {
            _wordApplication.ChangeActivePrinter(e.NewPrinter);
        }

        return base.OpenExternalApplicationBeforePrint(e, bWithStatusText);
    }

    /// <summary>
    /// Quit then Dispose, then null, so repeated closes or a later Dispose do nothing.
    /// </summary>
    private void CloseOfficeProgs()
    {
        if (_wordApplication is not null)
        {
            _wordApplication.Quit();
            _wordApplication.Dispose();
            _wordApplication = null;
        }
    }

    private bool OpenOfficeProgs(bool bWithStatusText)
    {
        // An empty Groups returns false, which ends the print before any status text is shown or
        // Word is started.
        if (Groups.Count == 0)
        {
            return false;
        }

        if (bWithStatusText)
        {
            ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BaseOfficeOpenXmlPublipostage_OpenOfficeProgs_StartingApp);
        }

        var officeDocumentCount = 0;
        var openXmlDocumentCount = 0;
        foreach (var group in Groups.Values)
        {
            foreach (var doc in group.Documents.Values)
            {
                // Only OfficeDocument entries start Word; every other type lands in the other
                // counter, so a batch with no Office document returns true without a Word
                // instance.
                switch (doc.TypeDocument)
                {
                    case DocumentType.OfficeDocument:
                        officeDocumentCount += 1;
                        break;
                    case DocumentType.OpenXmlDocument:
                        openXmlDocumentCount += 1;
                        break;
                    case DocumentType.RTFDocument:
                        openXmlDocumentCount += 1;
                        break;
                    default:
                        openXmlDocumentCount += 1;
                        break;
                }
            }
        }

        try
        {
            if (officeDocumentCount > 0)
            {
                _wordApplication = WordApplication.NewInstance();
                _wordApplication.OpenApplication(OfficeProgramVisible);
            }

            return true;
        }
        catch (ComInteropException ex)
        {
            // The exception goes to PromptUser when set, otherwise UserMessage; the instance is
            // closed and false ends the print.
            if (PromptUser.IsSet)
            {
                PromptUser.MessageException(ex);
            }
            else
            {
                UserMessage.MessageException(ex);
            }

            CloseOfficeProgs();
            return false;
        }
    }
}
