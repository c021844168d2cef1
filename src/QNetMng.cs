/*
 * Runs one TCP client connection as a Unity singleton: it sends JSON requests and turns
 * length-prefixed, gzip-decoded replies into named events. A connect call stores the target and
 * starts an asynchronous connect; on success a receive loop appends bytes to listReceive,
 * DealOneMsg cuts out complete frames, and EnqueMsg reduces each JSON text to one property and
 * queues it. Connection results and disconnects are queued the same way, as small JSON objects.
 * Update, on the main thread, takes one queued property per frame and passes its name and value to
 * RunEvent, which calls handlers added through AddEvent or AddEventLua. The queue is the only
 * state shared between socket callbacks and the main thread, and both sides lock it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Net.Sockets;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using XLua;

namespace JiangHu
{
	/// <summary>
	///     用于通过网络获取Json信息组件,需要时，单例调用
	/// </summary>
	[Hotfix]
	public class QNetMng : MonoSingleton<QNetMng>
	{
		/// <summary>
		/// 地址族
		/// </summary>
		private AddressFamily family = AddressFamily.InterNetwork;

		/// <summary>
		/// 所有ip地址.
		/// </summary>
		private IPAddress[] address;

		/// <summary>
		/// ip地址
		/// </summary>
		private string ip = string.Empty;

		/// <summary>
		/// 端口
		/// </summary>
		private int port;

		/// <summary>
		/// 连接
		/// </summary>
		private Socket socket;

		/// <summary>
		/// reserver消息
		/// </summary>
		private byte[] temp;

		/// <summary>
		/// 接收储存的消息
		/// </summary>
		private List<byte> listReceive;

		/// <summary>
		/// msg消息
		/// </summary>
		private Queue<JProperty> queMsg;

		/// <summary>
		/// 关于信息执行方法的字段
		/// </summary>
		private Dictionary<string, Action<string>> dicLuaInfo;

		/// <summary>
		/// 关于json执行方法的字段
		/// </summary>
		private Dictionary<string, Action<JToken>> dicJObjEvent;

		/// <summary>
		/// init连接方法
		/// </summary>
		private void Init()
		{
			// Each socket read lands in this 1024-byte buffer. Because it is created here, temp ==
			// null is the check other entry points use to run Init before first use.
			this.temp = new byte[1024];
			// Keeps received bytes across reads until DealOneMsg finds a complete frame.
			this.listReceive = new List<byte>();
			// Socket callback threads fill this queue and Update drains it on the main thread, so
			// every access locks on the queue itself.
			this.queMsg = new Queue<JProperty>();
			// Handlers keyed by event name: dicJObjEvent handlers get the JToken value, and
			// dicLuaInfo handlers get the same value as text.
			this.dicJObjEvent = new Dictionary<string, Action<JToken>>();
			this.dicLuaInfo = new Dictionary<string, Action<string>>();
		}

		/// <summary>
		/// 连接方法
		/// </summary>
		/// <param name="_Family">协议</param>
		/// <param name="_Address">地址</param>
		/// <param name="_Port">端口</param>
		private void ConnectInfo(AddressFamily _Family, IPAddress[] _Address, int _Port)
		{
			if (this.temp == null)
			{
				this.Init();
			}

			this.family = _Family;
			this.address = _Address;

			// Family, address and port stay stored so that ConnectAgain reconnects to the same
			// target.
			this.port = _Port;
			this.StartConnectClient();
		}

		/// <summary>
		/// 连接方法
		/// </summary>
		public void ConnectInfo(AddressFamily _Family, IPAddress[] _Address, int _Port, Action<bool> _ConnectCallBack)
		{
			// The callback is registered before connecting, so it is in place when the queued
			// ConnectResoult message is dispatched.
			this.SetConnectBack(_ConnectCallBack);
			this.ConnectInfo(_Family, _Address, _Port);
		}

		/// <summary>
		/// 局域网连接服务器的方法
		/// </summary>
		/// <param name="_Ip">ip地址，ipv4</param>
		/// <param name="_Port">端口</param>
		/// <param name="_ConnectCallBack">连接服务器回调</param>
		public void ConnectInfo(string _Ip, int _Port, Action<bool> _ConnectCallBack)
		{
			if (this.temp == null)
			{
				this.Init();
			}

			// address is not cleared here. If the IPAddress[] overload ran earlier,
			// StartConnectClient still connects to that array and this ip is not used.
			this.ip = _Ip;
			this.family = AddressFamily.InterNetwork;
			this.port = _Port;
			this.SetConnectBack(_ConnectCallBack);
			this.StartConnectClient();
		}

		/// <summary>
		/// 再连接一次
		/// </summary>
		public void ConnectAgain()
		{
			// Reuses the family, address, ip and port that the last ConnectInfo stored and does
			// not run Init, so a ConnectInfo call must come first.
			this.StartConnectClient();
		}	
			
		/// <summary>
		/// 发送消息
		/// </summary>
		/// <param name="_StrTemp">消息体</param>
		/// <returns>字符串转成字节</returns>
		public byte[] RequreInfoLua(string _StrTemp)
		{
			byte[] _byt = null;
			try
			{
				// _byt is returned even when Send throws; it is null only if the conversion itself
				// failed.
				_byt = MsgHepler.TranStrToBytes(_StrTemp);
				this.socket.Send(_byt);
			}
			catch (Exception e)
			{
				Debug.Log("发送消息失败，原因：" + e.Message);
			}

			if (QApp.Instance.DelogNetInfo)
			{
				Debug.Log(_StrTemp);
			}
			return _byt;
		}

		/// <summary>
		/// 发送消息
		/// </summary>
		/// <param name="_StrTemp">消息体</param>
		/// <returns>字符串转成字节</returns>
		public byte[] RequreInfo(string _StrTemp, object _Msg = null)
		{
			if (_Msg == null)
			{
				// An empty anonymous object serialises as {}, so a request without a payload still
				// carries an object value.
				_Msg = new { } as object;
			}

			var _QNetMsg = new
			{
				_StrTemp = _Msg
			};

			// For example, RequreInfo("LoginReq", new { id = 5 }) serialises to
			// {"_StrTemp":{"id":5}} and becomes {"LoginReq":{"id":5}}. Every occurrence of the
			// text _StrTemp is replaced, including any inside the payload.
			string _str = JsonConvert.SerializeObject(_QNetMsg).Replace("_StrTemp", _StrTemp);

			byte[] _byt = null;
			try
			{
				_byt = MsgHepler.TranStrToBytes(_str);
				this.socket.Send(_byt);
			}
			catch (Exception e)
			{
				Debug.Log("发送消息失败，原因：" + e.Message);
			}

			if (QApp.Instance.DelogNetInfo)
			{
				Debug.Log(_str);
			}
			return _byt;
		}

		/// <summary>
		///  回调收到信息方法
		/// </summary>
		/// <param name="_Info">收到的信息</param>
		private void ReceiveInfo(byte[] _Info)
		{
			// Runs on the socket callback thread with one frame's payload, which is converted to
			// text and passed through GZipHelper.DecodeGZipString. Handlers see the result only
			// later, from Update.
			string m_Str = MsgHepler.TranBytesToStr(_Info);

			m_Str = GZipHelper.DecodeGZipString(m_Str);

			this.EnqueMsg(m_Str);
			if (QApp.Instance.DelogNetInfo)
			{
				Debug.Log(m_Str);
			}
		}

		/// <summary>
		/// 手动关闭连接
		/// </summary>
		public void CloseClient()
		{
			// Does nothing when there is no socket or the socket is not connected, so a connect
			// that is still pending keeps running.
			if (this.socket != null && this.socket.Connected)
			{
				try
				{
					// The field is cleared before shutdown so that a pending CallBackReceiveInfo
					// finds it null and stops instead of starting another read.
					Socket closing = this.socket;
					this.socket = null;
					closing.Shutdown(SocketShutdown.Both);
					closing.Close();
				}
				catch (Exception e)
				{
					Debug.Log("关闭连接失败，错误: " + e.Message);
				}
			}
		}

		/// <summary>
		/// 开始连接
		/// </summary>
		private void StartConnectClient()
		{
			try
			{
				Debug.Log("开始连接服务器");
				// Bytes left over from an earlier connection are dropped, so the new connection's
				// first frame is read from its own length prefix.
				this.listReceive.Clear();
				this.socket = new Socket(this.family, SocketType.Stream, ProtocolType.Tcp);
				// A new TCP socket is made on each attempt, and a stored address array takes
				// precedence over the ip string.
				if (this.address != null)
				{
					Debug.Log(this.address[0] + ":" + this.port);
					this.socket.BeginConnect(this.address, this.port, new AsyncCallback(this.ConnectCallback), this.socket);
				}
				else
				{
					IPAddress _ip = null;
					// If ip does not parse, _ip stays null, BeginConnect throws, and the catch
					// reports a failed connection.
					IPAddress.TryParse(ip, out _ip);
					Debug.Log(ip + ":" + this.port);
					this.socket.BeginConnect(_ip, this.port, new AsyncCallback(this.ConnectCallback), this.socket);
				}
			}
			catch (Exception e)
			{
				Debug.Log("连接服务器失败，错误: " + e.Message);
				// Failure goes through the same queued ConnectResoult path as success, so the
				// connect callback runs from Update in both cases.
				this.ConnectCallBack(false);
			}
		}

		/// <summary>
		/// 连接回调
		/// </summary>
		/// <param name="_Ar"></param>
		private void ConnectCallback(IAsyncResult _Ar)
		{
			try
			{
				socket.EndConnect(_Ar);
				// The result is queued before the receive loop starts, and handlers see it no
				// earlier than the next Update.
				this.ConnectCallBack(true);
				Debug.Log("连接服务器成功");
				this.StartReceiveInfo();
			}
			catch (Exception e)
			{
				this.ConnectCallBack(false);
				Debug.Log("连接服务器回调错误：" + e.Message);
			}
		}

		/// <summary>
		/// 开始收消息
		/// </summary>
		private void StartReceiveInfo()
		{
			try
			{
				// Only one read is outstanding at a time, of at most temp.Length (1024) bytes;
				// CallBackReceiveInfo starts the next read.
				this.socket.BeginReceive(this.temp, 0, this.temp.Length, 0, new AsyncCallback(this.CallBackReceiveInfo), this.socket);
			}
			catch (Exception e)
			{
				string _Str = "开始接受信息回调，错误: " + e.Message;
				UnityEngine.Debug.Log(_Str);
			}
		}

		/// <summary>
		/// 收消息成功返回的
		/// </summary>
		/// <param name="_Ar"></param>
		private void CallBackReceiveInfo(IAsyncResult _Ar)
		{
			// A null field means CloseClient has run, so the loop ends here without queueing a
			// disconnect.
			if (this.socket == null)
			{
				return;
			}

			try
			{
				int _Num = this.socket.EndReceive(_Ar);
				// EndReceive returning 0 means the remote side closed the stream, and that is
				// reported as BreakConnect.
				if (0 < _Num)
				{
					byte[] _Bute = new byte[_Num];
					// Only the _Num bytes actually read are copied, because temp still holds older
					// data beyond them.
					Array.Copy(this.temp, 0, _Bute, 0, _Num);
					this.listReceive.AddRange(_Bute);
					this.DealOneMsg();
					// The next read starts only after parsing, which keeps bytes appended in
					// arrival order.
					this.StartReceiveInfo();
				}
				else
				{
					this.BreakConnect();
				}
			}
			catch (Exception e)
			{
				string _Str = "开始接受信息回调，错误: " + e.StackTrace;
				Debug.Log(_Str);
				// Any receive error is also reported as a disconnect and ends the loop, because no
				// new read is started.
				this.BreakConnect();
			}
		}

		/// <summary>
		/// 处理一条消息
		/// </summary>
		private void DealOneMsg()
		{
			int _Length = this.listReceive.Count;
			// A frame is a 2-byte length followed by that many payload bytes. With fewer than 2
			// bytes buffered, the length is not known yet.
			if (1 < _Length)
			{
				byte[] _Bute = new byte[2];
				_Bute[0] = this.listReceive[0];
				_Bute[1] = this.listReceive[1];
				// BitConverter uses the machine's byte order; on a little-endian device the bytes
				// 05 00 give a size of 5.
				int _Size = BitConverter.ToUInt16(_Bute, 0);

				// With a size of 5, at least 7 bytes must be buffered. Otherwise nothing is
				// removed and the next read adds more.
				if (_Size + 2 <= _Length)
				{
					this.listReceive.RemoveRange(0, 2);
					if (_Size <= this.listReceive.Count)
					{
						byte[] _ButeInfo = new byte[_Size];
						for (int _Num = 0; _Num < _Size; _Num++)
						{
							_ButeInfo[_Num] = this.listReceive[_Num];
						}
						this.listReceive.RemoveRange(0, _Size);
						this.ReceiveInfo(_ButeInfo);
						// Recurses once per complete frame, so several frames from one read are
						// all queued, while a partial trailing frame stays in listReceive.
						this.DealOneMsg();
					}
					else
					{
						this.BreakConnect();
					}
				}
			}
		}

		/// <summary>
		/// 用于处理消息队列
		/// </summary>
		private void Update()
		{
			if (this.queMsg != null)
			{
				lock (this.queMsg)
				{
					// At most one message is dispatched per frame, so a burst of 3 messages takes
					// 3 frames to reach handlers.
					if (0 < this.queMsg.Count)
					{
						JProperty _Jpro = this.queMsg.Dequeue();
						// Handlers run while the queue lock is held, so a socket thread that tries
						// to enqueue waits until they return.
						this.RunEvent(_Jpro.Name, _Jpro.Value);
					}
				}
			}
		}

		/// <summary>
		/// 中断的方法
		/// </summary>
		private void OnDestroy()
		{
			// Closes the connection when the singleton object is destroyed.
			this.CloseClient();
		}

		/// <summary>
		/// 是否有事件
		/// </summary>
		/// <param name="_Str"></param>
		/// <returns></returns>
		private bool HaveEventInfo(string _Str)
		{
			return this.dicJObjEvent.ContainsKey(_Str);
		}

		/// <summary>
		/// 设置回调.
		/// </summary>
		/// <param name="_DelBack">代理回调</param>
		private void SetConnectBack(Action<bool> _DelBack)
		{
			string m_Str = "ConnectResoult";
			// Only the first callback is kept. Once ConnectResoult has an entry, later callbacks
			// passed to ConnectInfo are ignored, even if RemoveEvent has emptied that entry.
			if (!this.HaveEventInfo(m_Str))
			{
				this.AddEvent(m_Str, (JToken _Info) =>
				{
					// The value is the JSON boolean written by ConnectCallBack, and bool.Parse
					// accepts its text form.
					bool _SusConnect = bool.Parse(_Info.ToString());
					_DelBack(_SusConnect);
				});
			}
		}

		/// <summary>
		/// 设置断开的
		/// </summary>
		/// <param name="_DelBreak">断开回调</param>
		public void SetConnectBreak(Action _DelBreak)
		{
			string m_Str = "BreakConnect";
			// As with the connect callback, only the first break handler is registered.
			if (!this.HaveEventInfo(m_Str))
			{
				this.AddEvent(m_Str, (JToken _Info) =>
				{
					_DelBreak();
				});
			}
		}


		/// <summary>
		/// 用于回调收到信息
		/// </summary>
		/// <param name="_Sus"></param>.
		private void ConnectCallBack(bool _Sus)
		{
			var _Temp1 = new
			{
				ConnectResoult = _Sus
			};
			// Serialises to {"ConnectResoult":true} or {"ConnectResoult":false}, so the result
			// travels through EnqueMsg like a server message.
			string _Str = JsonConvert.SerializeObject(_Temp1);
			this.EnqueMsg(_Str);
		}

		/// <summary>
		/// 断开连接的
		/// </summary>
		private void BreakConnect()
		{
			var _Temp = new
			{
				BreakConnect = true
			};
			// Serialises to {"BreakConnect":true}; the handler that SetConnectBreak installs
			// ignores the value.
			string _Str = JsonConvert.SerializeObject(_Temp);
			this.EnqueMsg(_Str);
		}

		/// <summary>
		/// 添加方法
		/// </summary>
		/// <param name="_EventName">方法名</param>
		/// <param name="_Action">方法</param>
		public void AddEvent(string _EventName, Action<JToken> _Action)
		{
			if (this.temp == null)
			{
				this.Init();
			}

			if (this.dicJObjEvent.ContainsKey(_EventName))
			{
				// Further handlers under an existing name are combined into one multicast delegate
				// and are called in the order they were added.
				this.dicJObjEvent[_EventName] += _Action;
			}
			else
			{
				this.dicJObjEvent.Add(_EventName, _Action);
			}
		}

		/// <summary>
		/// 添加方法
		/// </summary>
		/// <param name="_EventName">方法名</param>
		/// <param name="_Action">方法</param>
		public void AddEventLua(string _EventName, Action<string> _Action)
		{
			if (this.temp == null)
			{
				this.Init();
			}

			if (this.dicLuaInfo.ContainsKey(_EventName))
			{
				// Combines handlers the same way AddEvent does, but for handlers that receive the
				// value as text.
				this.dicLuaInfo[_EventName] += _Action;
			}
			else
			{
				this.dicLuaInfo.Add(_EventName, _Action);
			}
		}

		/// <summary>
		/// 移除方法
		/// </summary>
		/// <param name="_EventName">方法名</param>
		/// <param name="_Action">方法</param>
		public void RemoveEventLua(string _EventName, Action<string> _Action)
		{
			// Requires Init to have run through a connect or add call. Removing a handler can
			// leave a null delegate under the name, and RunEvent skips it.
			if (this.dicLuaInfo.ContainsKey(_EventName))
			{
				this.dicLuaInfo[_EventName] -= _Action;
			}
			else
			{
				UnityEngine.Debug.LogError("没有注册过事件：" + _EventName + ",不能移除");
			}
		}

		/// <summary>
		/// 移除方法
		/// </summary>
		/// <param name="_EventName">方法名</param>
		/// <param name="_Action">方法</param>
		public void RemoveEvent(string _EventName, Action<JToken> _Action)
		{
			if (this.dicJObjEvent.ContainsKey(_EventName))
			{
				this.dicJObjEvent[_EventName] -= _Action;
			}
			else
			{
				UnityEngine.Debug.LogError("没有注册过事件：" + _EventName + ",不能移除");
			}
		}

		/// <summary>
		/// 触发事件
		/// </summary>
		/// <param name="_EventName">方法名</param>
		/// <param name="_Value">值</param>
		public void RunEvent(string _EventName, JToken _Value)
		{
			if (this.dicJObjEvent.ContainsKey(_EventName))
			{
				// The null checks cover names whose handlers have all been removed, because
				// removal leaves the key in place.
				if (this.dicJObjEvent[_EventName] != null)
				{
					this.dicJObjEvent[_EventName](_Value);
				}
			}
			// A name may have both kinds of handler; JToken handlers run first, then Lua handlers
			// with _Value.ToString().
			if (this.dicLuaInfo.ContainsKey(_EventName))
			{
				if (this.dicLuaInfo[_EventName] != null)
				{
					this.dicLuaInfo[_EventName](_Value.ToString());
				}
			}
		}

		/// <summary>
		/// 加消息收到队列
		/// </summary>
		/// <param name="_Str"></param>
		private void EnqueMsg(string _Str)
		{
			// An empty string is only logged, and nothing is queued.
			if (0 < _Str.Length)
			{
				JObject _Obj = MsgHepler.TranStrToJO(_Str);
				IEnumerable<JProperty> list = _Obj.Properties();

				JProperty _Jp = null;

				// Only the last property is kept: {"A":1,"B":2} queues just B with the value 2.
				foreach (JProperty it in list)
				{
					_Jp = it;
				}

				lock (this.queMsg)
				{
					this.queMsg.Enqueue(_Jp);
				}
			}
			else
			{
				Debug.LogError("消息错误");
			}
		}
	}
}
