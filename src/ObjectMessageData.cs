/*
 * Holds a message plus the task that finalizes its uploaded content.
 */
using System.Threading.Tasks;
using SkyFrost.Base;

namespace FenrefenEngine;

public class ObjectMessageData
{
	public Message message;

	public Task uploadTask;
}
