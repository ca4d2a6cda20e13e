/*
 * Pushes a root record's public and patron flags down to linked records with the same owner. The
 * static entry point builds a publisher and walks from the root, saving every visited record but
 * not re-storing its graph.
 */
using System.Linq;
using System.Threading.Tasks;
namespace FenrefenEngine;

public class RecordPublisher : RecursiveRecordProcessor
{
	private FenrefenEngine.Store.Record root;

	public static Task UpdateReferencedRecords(Engine engine, FenrefenEngine.Store.Record root)
	{	
		var publisher = new RecordPublisher(engine, root);
		return publisher.Process();
	}
	
	private RecordPublisher(Engine engine, FenrefenEngine.Store.Record root) : base(engine)
	{
		this.root = root;
	}

	private Task Process()
	{
		return ProcessInternal(root);
	}

	protected override bool SaveProcessedGraphs => false;
	protected override bool SaveProcessedRecords => true;

	protected override Task ProcessRecord(FenrefenEngine.Store.Record record, SavedGraph graph)
	{
		// A record stays public if the root is public, or if it is already public and has at least
		// one submission; in all other cases it becomes non-public.
		record.IsPublic = root.IsPublic || (record.Submissions?.Any() == true && record.IsPublic);
		record.IsForPatrons = root.IsForPatrons;
		return Task.CompletedTask;
	}

	protected override bool ShouldProcess(string ownerId, string recordId, bool isLinked)
	{
		return ownerId == root.OwnerId && isLinked;
	}
}
