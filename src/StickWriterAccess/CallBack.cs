using System.Collections.Generic;
namespace Soldevan.StickWriter.StickWriterAccess
{
	/// <summary>
	/// StickWriter通信確定コールバック
	/// </summary>
	public delegate void CallBack(StickwriterResult result, List<byte[]> receiveData);
}
