/*
 * Holds one record of the MeridianConsume template type as numbered pairs of jagged integer
 * tables, ren1 with du1 through ren10 with du10, plus a separate lastPoint table. The class adds
 * only plain storage to TplData: every table sits in a private field behind a property whose
 * getter and setter move the array reference with no checks or copying. The static GetTpl is the
 * lookup entry point, asking the shared TplTool instance for the record stored under a given id.
 */
namespace JiangHu
{
    public class TplMeridianConsume : TplData
    {
        
        
        /// <summary>
        /// Each backing field is hidden from the debugger, so a debugger shows a value once, under
        /// its public property. Every field starts as null because the constructor assigns nothing.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _ren1;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _du1;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _ren2;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _du2;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _ren3;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _du3;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _ren4;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _du4;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _ren5;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _du5;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _ren6;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _du6;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _ren7;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _du7;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _ren8;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _du8;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _ren9;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _du9;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _ren10;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _du10;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int[][] _lastPoint;
		/// <summary>
		/// Leaves all 21 tables null. A record built here has no data until something assigns the
		/// properties.
		/// </summary>
		public TplMeridianConsume()
		{
		}
		/// <summary>
		/// This accessor pattern repeats unchanged for all 21 properties. The getter hands out the
		/// stored array itself, not a copy. A caller that writes into the returned rows changes the
		/// data every other holder of this record sees.
		/// </summary>
		public int[][] ren1
		{
			get
			{
				return this._ren1;
			}
			// Stores the reference as given. Null, empty or ragged arrays are accepted unchecked,
			// so readers of any table must handle a null outer array or null inner rows.
			set
            {
                this._ren1 = value;
            }
        }
		public int[][] du1
		{
			get
			{
				return this._du1;
			}
			set
            {
                this._du1 = value;
            }
        }
		public int[][] ren2
		{
			get
			{
				return this._ren2;
			}
			set
            {
                this._ren2 = value;
            }
        }
		public int[][] du2
		{
			get
			{
				return this._du2;
			}
			set
            {
                this._du2 = value;
            }
        }
		public int[][] ren3
		{
			get
			{
				return this._ren3;
			}
			set
            {
                this._ren3 = value;
            }
        }
		public int[][] du3
		{
			get
			{
				return this._du3;
			}
			set
            {
                this._du3 = value;
            }
        }
		public int[][] ren4
		{
			get
			{
				return this._ren4;
			}
			set
            {
                this._ren4 = value;
            }
        }
		public int[][] du4
		{
			get
			{
				return this._du4;
			}
			set
            {
                this._du4 = value;
            }
        }
		public int[][] ren5
		{
			get
			{
				return this._ren5;
			}
			set
            {
                this._ren5 = value;
            }
        }
		public int[][] du5
		{
			get
			{
				return this._du5;
			}
			set
            {
                this._du5 = value;
            }
        }
		public int[][] ren6
		{
			get
			{
				return this._ren6;
			}
			set
            {
                this._ren6 = value;
            }
        }
		public int[][] du6
		{
			get
			{
				return this._du6;
			}
			set
            {
                this._du6 = value;
            }
        }
		public int[][] ren7
		{
			get
			{
				return this._ren7;
			}
			set
            {
                this._ren7 = value;
            }
        }
		public int[][] du7
		{
			get
			{
				return this._du7;
			}
			set
            {
                this._du7 = value;
            }
        }
		public int[][] ren8
		{
			get
			{
				return this._ren8;
			}
			set
            {
                this._ren8 = value;
            }
        }
		public int[][] du8
		{
			get
			{
				return this._du8;
			}
			set
            {
                this._du8 = value;
            }
        }
		public int[][] ren9
		{
			get
			{
				return this._ren9;
			}
			set
            {
                this._ren9 = value;
            }
        }
		public int[][] du9
		{
			get
			{
				return this._du9;
			}
			set
            {
                this._du9 = value;
            }
        }
		public int[][] ren10
		{
			get
			{
				return this._ren10;
			}
			set
            {
                this._ren10 = value;
            }
        }
		public int[][] du10
		{
			get
			{
				return this._du10;
			}
			set
            {
                this._du10 = value;
            }
        }
		/// <summary>
		/// This property has the same bare accessors as the pairs. Its getter also exposes the live
		/// array, so callers that only need to read it should not write into its rows.
		/// </summary>
		public int[][] lastPoint
		{
			get
			{
				return this._lastPoint;
			}
			set
            {
                this._lastPoint = value;
            }
        }
		/// <summary>
		/// Resolves a record of this type by its numeric id through the program-wide TplTool
		/// singleton. The id is passed through unchanged, and no validation or caching happens
		/// here.
		/// </summary>
		public static TplMeridianConsume GetTpl(int _Id)
		{
            // The "as" cast yields null instead of throwing when GetTplData returns null or an
            // object of another TplData subtype. Callers must null-check the result before reading
            // any table.
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.MeridianConsume, _Id) as TplMeridianConsume;
        }
    }
}
