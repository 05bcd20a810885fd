/*
 * Receives callbacks from a COM event source through the IBatchEvaluationEvents interface and
 * forwards each one to the matching public delegate field, skipping the call when that field is
 * null. The constructor is internal, so only code in this assembly creates a sink; that code sets
 * the delegate fields and m_dwCookie.
 */
using System.Runtime.InteropServices;

namespace ReplyInteract
{
	/// <summary>
	/// ClassInterfaceType.None gives COM no class interface, so callers reach the sink only through
	/// IBatchEvaluationEvents; FHidden hides the type from type-library browsers.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class IBatchEvaluationEvents_SinkHelper : IBatchEvaluationEvents
	{
		public IBatchEvaluationEvents_KeyStatusEventHandler m_KeyStatusDelegate;

		public IBatchEvaluationEvents_DataDownloadEventHandler m_DataDownloadDelegate;

		public IBatchEvaluationEvents_KeyStatusSNEventHandler m_KeyStatusSNDelegate;

		public IBatchEvaluationEvents_DataDownloadSNEventHandler m_DataDownloadSNDelegate;

		/// <summary>
		/// Starts at 0 and holds whatever cookie the advising code stores after subscribing this
		/// sink.
		/// </summary>
		public int m_dwCookie;

		public void KeyStatus(string key, int Status, int code, string msg)
		{
			if (this.m_KeyStatusDelegate != null)
			{
				this.m_KeyStatusDelegate(key, Status, code, msg);
			}
		}

		public void DataDownload(int transferStatus, int dwSize, string fileSavedPath)
		{
			if (this.m_DataDownloadDelegate != null)
			{
				this.m_DataDownloadDelegate(transferStatus, dwSize, fileSavedPath);
			}
		}

		public void KeyStatusSN(string key, string SN, int Status, string msg)
		{
			if (this.m_KeyStatusSNDelegate != null)
			{
				this.m_KeyStatusSNDelegate(key, SN, Status, msg);
			}
		}

		public void DataDownloadSN(string sn, int transferStatus, string fileSavedPath)
		{
			if (this.m_DataDownloadSNDelegate != null)
			{
				this.m_DataDownloadSNDelegate(sn, transferStatus, fileSavedPath);
			}
		}

		internal IBatchEvaluationEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_KeyStatusDelegate = null;
			this.m_DataDownloadDelegate = null;
			this.m_KeyStatusSNDelegate = null;
			this.m_DataDownloadSNDelegate = null;
		}
	}
}
