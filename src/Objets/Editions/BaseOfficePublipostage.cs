/*
 * Saves a mail merge as Word files, one per selected record, instead of sending it to a printer.
 * InternalSaveAsWordFile loads the groups and may let the user choose documents. It then opens the
 * external application and the documents. For each record it writes the merge data into every
 * group, saves each group to the record's file, may record history, resets the data and reopens
 * documents for the next record. SaveFileName and SaveFileWordExtension give each file's name and
 * extension.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Threading;
using GallaTor.Extensions;
using GallaTor.Hosting;
using GallaTor.Objets.Core;
using GallaTor.UI.Core;
using Microsoft.Extensions.DependencyInjection;

namespace GallaTor.Objets.Editions;

public abstract class BaseOfficePublipostage<TEntity> : BasePublipostage<TEntity>
    where TEntity : DataEntity
{
    private readonly IFileSystem _fileSystem = new FileSystem();

    protected BaseOfficePublipostage(IServiceProvider services) : base(services)
    {
    }

    /// <summary>
    /// Shorter overloads default both history recording and document choice to true.
    /// </summary>
    public void SaveAsWordFile(IDirectoryInfo folder)
    {
        SaveAsWordFile(folder, true, true);
    }

    public void SaveAsWordFile(IDirectoryInfo folder, bool bHistoriser)
    {
        SaveAsWordFile(folder, bHistoriser, true);
    }

    public void SaveAsWordFile(IDirectoryInfo folder, bool bHistoriser, bool bAllowChooseDocuments)
    {
        InternalSaveAsWordFile(folder, bHistoriser, bAllowChooseDocuments);
    }

    protected void InternalSaveAsWordFile(IDirectoryInfo folder, bool bHistoriser, bool bAllowChooseDocuments)
    {
        // Resolved before the archive check, so a missing IBaseAppSettings registration throws
        // even for an archived edition.
        IBaseAppSettings appSettings = Services.GetRequiredService<IBaseAppSettings>();

        if (EstArchive)
        {
            return;
        }

        if (Items.Count == 0)
        {
            return;
        }

        // Reached only after the early returns, so a null folder is rejected only when there is
        // something to save.
        ArgumentNullException.ThrowIfNull(folder);

        var e = new ChoosePrinterEventArgs();
        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BaseOfficePublipostage_InternalSaveAsWordFile_InitialisationPublipostage);

        OnPrintInitializing(EventArgs.Empty);

        // Argument and invalid-operation errors while loading groups are shown to the user and end
        // the call early, without OnPrintFinished or the status and cursor reset at the end.
        try
        {
            LoadGroups(ModeEditionDocument.CreationFichier);
        }
        catch (ArgumentException ex)
        {
            if (PromptUser.IsSet)
            {
                PromptUser.MessageException(ex);
            }
            else
            {
                UserMessage.MessageException(ex);
            }

            return;
        }
        catch (InvalidOperationException ex)
        {
            // Reprise des erreurs de type InvalidOperationException
            if (PromptUser.IsSet)
            {
                PromptUser.MessageException(ex);
            }
            else
            {
                UserMessage.MessageException(ex);
            }

            return;
        }

        // The chooser is shown only when the caller and the edition both allow it and there are at
        // least two documents; otherwise the save goes ahead directly. If ChooseDocuments returns
        // false, nothing is saved and only the closing steps run.
        if (!(bAllowChooseDocuments & NombreDocuments > 1 & AllowChooseDocuments) || ChooseDocuments())
        {
            ParentCursorSetHourglass();
            if (OpenExternalApplicationBeforePrint(e, bWithStatusText: true))
            {
                if (OpenDocuments(bWithStatusText: true))
                {
                    SetIsPrinting(true);
                    var nombreProcessed = 0;

                    // Initialise la progress bar
                    SetNombreElementPrinted(0);
                    SetNombreElementProcessed(0);

                    // The queue is filled from the current selection up front, so removing
                    // processed records from Items below does not change what this loop visits.
                    Queue<TEntity> printItems = new(Items.SelectedItems);
                    OnPrintStarted(EventArgs.Empty);
                    ParentStatusSetInfo(FormIcons.Imprime, CB_Objets_Editions.BaseOfficePublipostage_InternalSaveAsWordFile_EnregistrementEnCours);
                    // When e handles the progress count, the bar spans e.NombreTotal and follows
                    // e.NombreProcessed; otherwise it spans the queue, for example 0 to 3 for
                    // three selected records, and follows the local counter.
                    if (e.IsHandlingPrintProgressCount)
                    {
                        ParentProgressBarInitialize(e.NombreTotal);
                    }
                    else
                    {
                        ParentProgressBarInitialize(printItems.Count);
                    }

                    var hasError = false;
                    while (printItems.Count > 0)
                    {
                        TEntity curRecord = printItems.Dequeue();
                        // A queued record that is no longer selected is skipped: it is not saved,
                        // counted or removed from Items.
                        if (curRecord.Selected)
                        {
                            var docPrintedCount = 0;
                            var fileName = SaveFileName(curRecord);
                            var saveFileName = "{0}.{1}".ToFormatInvariant(fileName, SaveFileWordExtension(curRecord));

                            var message = CB_Objets_Editions.BaseOfficePublipostage_InternalSaveAsWordFile_SauvegardeEnCours.ToFormatInvariant(saveFileName);
                            ParentStatusSetInfo(FormIcons.Imprime, message);

                            // Prépare la source de la fusion
                            foreach (BaseGroupeDocument<TEntity> group in Groups.Values)
                            {
                                // Every group must be a BaseOfficeGroupeDocument, or the cast
                                // throws. A false return from any group stops the whole loop.
                                if (!((BaseOfficeGroupeDocument<TEntity>)group).WriteDataEditInitiale(curRecord))
                                {
                                    hasError = true;
                                    break;
                                }
                            }

                            if (hasError)
                            {
                                break;
                            }

                            // All groups save to the same path, named from the record plus its
                            // extension, for example "Dupont" and "doc" give "folder/Dupont.doc".
                            var printFile = _fileSystem.FileInfo.New(_fileSystem.Path.Combine(folder.FullName, saveFileName));
                            foreach (BaseGroupeDocument<TEntity> group in Groups.Values)
                            {
                                var saveAsResult = ((BaseOfficeGroupeDocument<TEntity>)group).SaveAsWordFile(printFile);
                                // A result of -1 marks a failed save and ends the loop. A positive
                                // result counts the group as printed, and 0 counts as neither.
                                if (saveAsResult == -1)
                                {
                                    hasError = true;
                                    break;
                                }

                                // History is written only when the caller asks for it and the
                                // settings enable it; a failure there ends the loop like a failed
                                // save.
                                if (bHistoriser & appSettings.HistorisationEnabled && !((BaseOfficeGroupeDocument<TEntity>)group).HistoriserEditionInitiale(curRecord, ItemSelectionMode, AvecSuiviReponse))
                                {
                                    hasError = true;
                                    break;
                                }

                                if (saveAsResult > 0)
                                {
                                    docPrintedCount += 1;
                                }
                            }

                            if (hasError)
                            {
                                break;
                            }

                            // Reset le source de la fusion
                            foreach (BaseGroupeDocument<TEntity> group in Groups.Values)
                            {
                                if (!((BaseOfficeGroupeDocument<TEntity>)group).ResetWrittenData(curRecord))
                                {
                                    hasError = true;
                                    break;
                                }
                            }

                            if (hasError)
                            {
                                break;
                            }

                            // A record counts once as printed if at least one group saved output,
                            // however many groups did.
                            if (docPrintedCount > 0)
                            {
                                SetNombreElementPrinted(NombreElementPrinted + 1);
                            }

                            nombreProcessed += 1;
                            e.NombreProcessed += 1;
                            if (e.IsHandlingPrintProgressCount)
                            {
                                ParentProgressBarSetValue(e.NombreProcessed);
                            }
                            else
                            {
                                ParentProgressBarSetValue(nombreProcessed);
                            }

                            SetNombreElementProcessed(NombreElementProcessed + 1);

                            // Le document traité est supprimé
                            Items.RemoveAt(Items.FindObjectIndexByGuid(curRecord.ObjectId));
                            OnRecordPrinted(new EntityEventArgs<TEntity>(curRecord));
                            // Pause between records. Documents are reopened only when more records
                            // remain, so the last record does not reopen them.
                            Thread.Sleep(DureeAttenteEntreElements);
                            if (printItems.Count > 0)
                            {
                                ReopenDocuments(e);
                            }
                        }
                    }

                    // The error is reported once, after the loop; files already saved for earlier
                    // records are kept.
                    if (hasError)
                    {
                        if (PromptUser.IsSet)
                        {
                            PromptUser.MessageCritical(CB_Objets_Editions.BaseOfficePublipostage_InternalSaveAsWordFile_PrintError_Titel, CB_Objets_Editions.BaseOfficePublipostage_InternalSaveAsWordFile_PrintError_Message);
                        }
                        else
                        {
                            UserMessage.MessageCritical(CB_Objets_Editions.BaseOfficePublipostage_InternalSaveAsWordFile_PrintError_Titel, CB_Objets_Editions.BaseOfficePublipostage_InternalSaveAsWordFile_PrintError_Message);
                        }
                    }
                }

                // Documents close before Word quits, also when one of them failed to open.
                CloseDocuments(bWithStatusText: true);
                CloseExternalApplicationAfterPrint();
            }
        }

        // Runs whether saving happened, the chooser was cancelled or opening failed, so
        // IsPrinting, the cursor and the status bar are always restored on these paths.
        ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Editions.BaseOfficePublipostage_InternalSaveAsWordFile_CloturePublipostage);

        OnPrintFinished(EventArgs.Empty);

        SetIsPrinting(false);
        ParentCursorSetDefaut();
        ParentResetAllStatusInfo();
    }

    /// <summary>
    /// The default is "doc" for every record; a null item throws before any file name is built.
    /// </summary>
    protected virtual string SaveFileWordExtension(TEntity item)
    {
        ArgumentNullException.ThrowIfNull(item);
        return "doc";
    }
}
