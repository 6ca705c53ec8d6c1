// Stand-in for the print spooler (System.Printing): a job waits in its queue until Refresh prints
// it; printed jobs stay readable.
using System.Collections.Concurrent;

namespace System.Printing;

/// <summary>
/// File d'impression d'une imprimante.
/// </summary>
public sealed class PrintQueue
{
    private static readonly ConcurrentDictionary<string, PrintQueue> s_Queues = new();

    private readonly Queue<string> _waitingJobs = new();
    private readonly List<string> _printedJobs = [];

    /// <summary>
    /// Nombre de travaux en attente d'impression.
    /// </summary>
    public int NumberOfJobs
    {
        get
        {
            lock (_waitingJobs)
            {
                return _waitingJobs.Count;
            }
        }
    }

    /// <summary>
    /// Travaux imprimés, dans l'ordre d'impression.
    /// </summary>
    public IReadOnlyList<string> PrintedJobs
    {
        get
        {
            lock (_waitingJobs)
            {
                return [.. _printedJobs];
            }
        }
    }

    /// <summary>
    /// Imprime les travaux en attente.
    /// </summary>
    public void Refresh()
    {
        lock (_waitingJobs)
        {
            while (_waitingJobs.Count > 0)
            {
                _printedJobs.Add(_waitingJobs.Dequeue());
            }
        }
    }

    internal static PrintQueue Get(string name) => s_Queues.GetOrAdd(name, _ => new PrintQueue());

    /// <summary>
    /// Met un travail (le texte à imprimer) en attente.
    /// </summary>
    internal void AddJob(string content)
    {
        lock (_waitingJobs)
        {
            _waitingJobs.Enqueue(content);
        }
    }
}
