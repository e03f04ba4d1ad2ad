/*
 * Changes the mouse cursor only when an operation outlasts a delay. StDelayedCallback owns a
 * WinForms Timer. On a tick it stops the timer, calls its handler's Start and then Finish, and
 * turns the timer back on if Enabled is true. StThreadAttachedDelayedCallback acts as its own
 * handler and attaches the input of the callback's thread to that of the thread that built it, for
 * the span between Start and Finish. StCursor extends that pair to swap Cursor.Current in and
 * restore it afterwards.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RENSATIX.Curseur
{
	public class StCursor : StThreadAttachedDelayedCallback, IDelayedCallbackHandler
	{
		public static readonly TimeSpan DEFAULT_DELAY = new TimeSpan(0, 0, 0, 0, 500);

		private Cursor _oldCursor;
		private Cursor _newCursor;

		public StCursor(Cursor newCursor, TimeSpan delay, bool enabled) : base(delay, enabled)
		{
			this._newCursor = newCursor;
		}

		public StCursor(Cursor newCursor, TimeSpan delay) : this(newCursor, delay, true)
		{
		}

		public StCursor(Cursor newCursor) : this(newCursor, DEFAULT_DELAY)
		{
		}

		public StCursor(Cursor newCursor, bool enabled) : this(newCursor, DEFAULT_DELAY, enabled)
		{
		}

		public override void Start()
		{
			base.Start();
			// The current cursor is saved after the input attach, so Finish can put it back.
			_oldCursor = Cursor.Current;
			Cursor.Current = _newCursor;
		}

		public override void Finish()
		{
			// Finish undoes Start in reverse order: the cursor is restored first, then the input
			// is detached.
			Cursor.Current = _oldCursor;
			base.Finish();
		}

		public Cursor Cursor
		{
			get
			{
				return this._newCursor;
			}
			set
			{
				this._newCursor = value;
			}
		}
	}


	public class StDelayedCallback
	{
		private IDelayedCallbackHandler _handler;
		private Timer _timer = null;
		private bool _started = false;
		private bool _notReentrant = true;

		private TimeSpan _delay;
		private bool _enabled;

		public StDelayedCallback(IDelayedCallbackHandler handler, TimeSpan delay, bool enabled)
		{
			Init(handler, delay, enabled);
		}

		public StDelayedCallback(IDelayedCallbackHandler handler, TimeSpan delay) : this(handler, delay, true)
		{
		}

		protected StDelayedCallback()
		{
		}

		private void _timer_Tick(object sender, EventArgs e)
		{
			// While a callback runs this flag is false, so any ticks that arrive meanwhile are
			// dropped.
			if(this._notReentrant == false)
				return;
			this._notReentrant = false;
			this._timer.Stop();
			// Start here is the base class's non-virtual method. It reaches the overrides through
			// _handler, which for the thread-attached subclass is the object itself.
			this.Start();
			this.Finish();
		}

		protected void Init(IDelayedCallbackHandler handler, TimeSpan delay, bool enabled)
		{
			this._delay = delay;
			this._enabled = enabled;
			this._handler = handler;
			this._timer = new Timer();
			// The delay is cut to whole milliseconds. A Timer Interval must be positive, so a zero
			// delay throws.
			this._timer.Interval = (int)_delay.TotalMilliseconds;
			this._timer.Tick += new EventHandler(_timer_Tick);
			this._notReentrant = true;
			this._timer.Enabled = enabled;
		}

		public bool Enabled
		{
			get
			{
				return this._enabled;
			}
			set
			{
				this._enabled = value;
				this._timer.Enabled = value;
			}
		}

		public TimeSpan Delay
		{
			get
			{
				return _delay;
			}
			set
			{
				this._delay = value;
				this._timer.Interval = (int)_delay.TotalMilliseconds;
			}
		}

		protected void Start()
		{
			this._started = true;
			this._handler.Start();
		}

		protected void Finish()
		{
			if(this._started)
			{
				this._handler.Finish();
				this._started = false;
			}
			this._notReentrant = true;
			// While Enabled stays true the timer runs again, so the callback repeats every Delay
			// until Enabled is set to false.
			this._timer.Enabled = this._enabled;
		}

	}

	public class StThreadAttachedDelayedCallback : StDelayedCallback, IDelayedCallbackHandler
	{
		[DllImport("USER32.DLL")]
		private static extern uint AttachThreadInput(uint attachTo, uint attachFrom, bool attach);

		[DllImport("KERNEL32.DLL")]
		private static extern uint GetCurrentThreadId();

		private uint _mainThreadId;
		private uint _callbackThreadId;

		public StThreadAttachedDelayedCallback(TimeSpan delay, bool enabled)
		{
			_mainThreadId = GetCurrentThreadId();
			Init(this, delay, enabled);
		}

		public StThreadAttachedDelayedCallback(TimeSpan delay) : this(delay, true)
		{
		}

		public virtual void Start()
		{
			// Try 'attaching' the thread.
			// See 'msdn/q255257' for more info on this trick.
			_callbackThreadId = GetCurrentThreadId();
			AttachThreadInput(_callbackThreadId, _mainThreadId, true);
		}

		public virtual void Finish()
		{
			AttachThreadInput(_callbackThreadId, _mainThreadId, false);
		}
	}
}
