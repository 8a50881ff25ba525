using System;
using System.Net.Sockets;
using System.Threading;
using System.Text;

namespace Norsalia.Utils
{
	/// <summary>
	/// Provides methods and properties for sending data synchronously or asynchronously.
	/// </summary>
	/// <example>
	/// This sample shows how to use SocketSender class.
	/// <code>
	/// void SendData(Socket socket)
	/// {
	///  SocketSender sender = new SocketSender(socket);
	///  sender.Sent += new SocketSender.SentEventHandler(OnSent);
	///  
	///  // Start async. sending and don't wait for send to complete
	///  sender.TimeOut = 5000; // set timeout to 5 seconds
	///  sender.ThreadMode = true;
	///  sender.Send("<html><body>Sample html file!</body></html>");
	/// }
	/// 
	/// void OnSent(object sender,int bytesSent)
	/// {
	///  Console.WriteLine("Sent " + bytesSent + " bytes !");
	///  ((SocketSender)sender).Dispose();
	/// }
	/// </code>
	/// 
	/// <code>
	/// void SendData(Socket socket)
	/// {
	///  SocketSender sender = new SocketSender(socket);
	///  sender.Sent += new SocketSender.SentEventHandler(OnSent);
	///  
	///  // Start sending and wait for send to complete
	///  sender.ThreadMode = false;
	///  sender.Send("<html><body>Sample html file!</body></html>");
	/// }
	/// 
	/// void OnSent(object sender,int bytesSent)
	/// {
	///  Console.WriteLine("Sent " + bytesSent + " bytes !");
	///  ((SocketSender)sender).Dispose();
	/// }
	/// </code>
	/// </example>
	public class SocketSender : IDisposable
	{
		private Socket sender = null;
		private ManualResetEvent SenderDone = null;
		private bool threadMode = true;
		private int bytesSent = 0;
		private byte[] Data = null;
		private Thread t = null;
		private int timeOut = 0;
		/// <summary>
		/// Specifies encoding to use to encode data that is sent to socket.
		/// </summary>
		public Encoding ByteEncode = Encoding.Default;
		private bool Running = false;

		/// <summary>
		/// Raises event when sending data has completed.
		/// </summary>
		public event SentEventHandler Sent = null;
		/// <summary>
		/// Delegate for Sent event.
		/// </summary>
		public delegate void SentEventHandler(object sender,int bytesSent);

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="sender">Socket to send data.</param>
		public SocketSender(Socket sender)
		{
			this.sender = sender;

			this.SenderDone = new ManualResetEvent(false);
		}

		/// <summary>
		/// Cleans up all used resources.
		/// </summary>
		public void Dispose()
		{			
			// Fields are set to null, so a second Dispose does nothing; errors from Shutdown or
			// Close are ignored. The event is set before it is closed, so a send waiting on it
			// returns.
			if(this.SenderDone != null){
				this.SenderDone.Set();
				this.SenderDone.Close();
				this.SenderDone = null;
			}
			if(this.sender != null){
				try{
					this.sender.Shutdown(SocketShutdown.Both);
					this.sender.Close();
				}
				catch{}

				this.sender = null;
			}
		}

		/// <summary>
		/// Raised when sending of data has completed.
		/// </summary>
		/// <param name="bytesSent"></param>
		protected virtual void OnSent(int bytesSent)
		{
			// Raise event
			if(this.Sent != null){
				this.Sent(this,bytesSent);
			}
		}

		/// <summary>
		/// Sends data to socket.
		/// </summary>
		private void Send()
		{
			if(this.Data != null && this.Data.Length >= 1){
				// Reset must come before BeginSend, since the callback can fire before WaitOne; a
				// signal left over from an earlier send would otherwise end the wait at once.
				this.SenderDone.Reset();
				// The socket is passed as the state object so the callback can call EndSend on it.
				this.sender.BeginSend(this.Data,0,this.Data.Length,SocketFlags.None,new AsyncCallback(this.SendCallback),this.sender);

				// wait for timeout completed or callback executed
				if(this.TimeOut > 0){
					// After TimeOut milliseconds the wait ends whether or not the send has
					// finished; BytesSent then still reads 0, and the data is not sent again.
					if(!this.SenderDone.WaitOne(this.TimeOut,true)){
						this.Running = false;
					}
				}
				else{
					this.SenderDone.WaitOne();
				}
			}
			else{
				// Null or empty data sends nothing and raises no Sent event; clearing Running ends
				// the blocking loop.
				this.Running = false;
			}
		}

		/// <summary>
		/// Sends specified text to socket.
		/// </summary>
		/// <param name="Message">Message to send.</param>
		public void Send(string Message)
		{
			if(Message != ""){
				this.Send(this.ByteEncode.GetBytes(Message));
			}
		}

		/// <summary>
		/// Sends specified data to socket.
		/// </summary>
		/// <param name="Data">Data to send.</param>
		public void Send(byte[] Data)
		{
			this.Data = Data;
			this.bytesSent = 0;
			
			if(this.ThreadMode){
				if(this.t != null){
					this.t = null;
				}
				this.t = new Thread(new ThreadStart(Send));
				this.t.Start();
			}
			else{
				this.Running = true;
				// Only the callback, a timed-out wait or the empty-data path clears Running.
				while(this.Running){
					this.Send();
				}
			}
		}

		/// <summary>
		/// Callback method .
		/// </summary>
		/// <param name="ar"></param>
		private void SendCallback(IAsyncResult ar)
		{			
			Socket s = ar.AsyncState as Socket;
			// Cleared first, so a Sent handler that disposes this sender ends the blocking loop.
			this.Running = false;
			if(s != null){
				// Sent is raised before the event is set, so in blocking mode the handler finishes
				// before Send returns, unless the wait has already timed out.
				try{
					this.bytesSent = s.EndSend(ar);
				}
				catch(SocketException){
					// The peer reset the connection: Sent reports that nothing was sent.
				}
				// Raise Sent event
				this.OnSent(this.bytesSent);
			}

			// Checked because a Sent handler may call Dispose, as in the class sample, which
			// closes the event and sets it to null.
			if(this.SenderDone != null){
				// signal to stop waiting
				this.SenderDone.Set();
			}
		}

		/// <summary>
		/// Gets number of bytes sent.
		/// </summary>
		public int BytesSent
		{
			get{ return this.bytesSent; }
		}

		/// <summary>
		/// Gets or sets if data is sent asynchronously. Default is true.
		/// </summary>
		public bool ThreadMode
		{
			get{ return this.threadMode; }
			set{ this.threadMode = value; }
		}

		/// <summary>
		/// Gets or sets TCP data send timeout value in milliseconds.
		/// </summary>
		public int TimeOut
		{
			get{ return this.timeOut; }
			set{ this.timeOut = value; }
		}
	}
}
