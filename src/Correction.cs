/*
 * Pairs a ConfirmationMessage with one of its data records.
 */
namespace FenrefenEngine;

public struct Correction(ConfirmationMessage batch, DataRecord record)
{
	public ConfirmationMessage Batch { get; private set; } = batch;
	public DataRecord Record { get; private set; } = record;
}
