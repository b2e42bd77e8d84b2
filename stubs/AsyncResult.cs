// Stand-in for the screen runtime's asynchronous result, which can't be had here. Every task that
// it carries has already completed.
using System;
using System.Threading;
using Ramco.VW.RT.State;

namespace Ramco.VW.RT.AsyncResult
{
	public class VWAsyncResult : IAsyncResult
	{
		private readonly VWRequestState m_oRequest;
		private readonly VWResponseState m_oResponse;

		public VWAsyncResult(VWRequestState oRequest, VWResponseState oResponse)
		{
			m_oRequest = oRequest;
			m_oResponse = oResponse;
		}

		public VWResponseState ResponseState
		{
			get { return m_oResponse; }
		}

		public object AsyncState
		{
			get { return m_oRequest; }
		}

		public WaitHandle AsyncWaitHandle
		{
			get { return new ManualResetEvent(true); }
		}

		public bool CompletedSynchronously
		{
			get { return true; }
		}

		public bool IsCompleted
		{
			get { return true; }
		}
	}
}
