/*
 * Runs a mail merge through Word over COM interop. Before printing, it counts the loaded documents
 * by type and starts a Word instance only when at least one is an Office document. It then
 * switches that instance to the chosen printer, and quits and releases it after printing. The
 * instance lives in one field that the open, close and dispose paths share, so
 * OpenExternalApplicationBeforePrint is the call that creates what
 * CloseExternalApplicationAfterPrint and Dispose later release.
 */
using System;
using GallaTor.Extensions;
using GallaTor.Hosting;
using GallaTor.Objets.Core;
using GallaTor.Office.Interop;
using GallaTor.UI.Core;
using Microsoft.Extensions.DependencyInjection;

namespace GallaTor.Objets.Editions;

public abstract class BaseOfficeInteropPublipostage<TEntity> : BaseOfficePublipostage<TEntity>, IDisposable
    where TEntity : DataEntity
{
    private WordApplication? _wordApplication;

    private bool _disposedValue;

    protected BaseOfficeInteropPublipostage(IServiceProvider services) : base(services)
    {
    }

    /// <summary>
    /// Passed to OpenApplication when Word is started; derived classes override it to change that
    /// setting.
    /// </summary>
    protected virtual bool OfficeProgramVisible => false;

    public void Dispose()
    {
        // Ne changez pas ce code. Placez le code de nettoyage dans la méthode 'Dispose(bool disposing)'
        this.Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases the Word instance only on the first call made from Dispose; unlike CloseOfficeProgs
    /// it does not call Quit first.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                _wordApplication?.Dispose();
            }

            this._disposedValue = true;
        }
    }

    /// <summary>
    /// Returns false without reaching the base when there is nothing to print or Word fails to
    /// start. The printer is switched only when Word was started and e names one; a null or empty
    /// NewPrinter leaves Word's active printer as it was.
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

    protected override void CloseExternalApplicationAfterPrint()
    {
        CloseOfficeProgs();
        base.CloseExternalApplicationAfterPrint();
    }

    /// <summary>
    /// A null or empty Groups returns false, so no Word instance is started and the caller stops.
    /// </summary>
    private bool OpenOfficeProgs(bool bWithStatusText)
    {
        if (Groups is null)
        {
            return false;
        }

        if (Groups.Count == 0)
        {
            return false;
        }

        if (bWithStatusText)
        {
            ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BaseOfficeInteropPublipostage_OpenOfficeProgs_StartingApp);
        }

        var officeDocumentCount = 0;
        var openXmlDocumentCount = 0;
        foreach (BaseGroupeDocument<TEntity> group in Groups.Values)
        {
            foreach (BaseDocument<TEntity> doc in group.Documents.Values)
            {
                // Only OfficeDocument entries decide whether Word starts; RTF, OpenXml and any
                // other type go to the second counter, so a batch of two OpenXml documents returns
                // true with no Word instance.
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
            // A COM failure while starting Word is shown through PromptUser when one is set,
            // otherwise through UserMessage; any partly opened instance is then closed, and false
            // stops the print.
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

    /// <summary>
    /// Quit comes before Dispose, and the field is cleared so a later Dispose or close finds
    /// nothing left to release.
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
}
