using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using com.zentevik.velvatix.eap.EAPCommon;
using com.zentevik.velvatix.eap.eapstructs;

namespace com.zentevik.velvatix.eap.clockctrl
{
	/// Summary description for ClockWidget.
	public class ClockWidget : System.Windows.Forms.UserControl
	{		
		#region Private Declarations
		//Plot points drawn round the dial, one every 90 degrees
		private const int NO_OF_PLOTS = 4 ;

		//List of the total time Slot Pieces.
		private Hashtable _slotList;
		private SlotClickEventHandler _slotClicked ;
		
		//Time Slot Clock object instance which represents every pieces
		// Will be accessed by this single instance
		private ClockWidget.SlotClock _oSlotClock;
		
		private int _clockBorder;				//Clock plot points marign		
		private double _centerX;				//Clock center point X
		private double _centerY;				//Clock center point Y
		private Font _drawFont;					//Plot Point text font
		private SolidBrush _drawBrush;			//Plot Point text display brush
		private SolidBrush _brushPieFillNor;	//Normal fill brush for every pieces
		private SolidBrush _brushPieFillSel;	//Selected fill brush for every pieces
		private string _dispHourFormat="";		//Display format = 12/24 hour
		private string _lastClickedSlotTime="";	//Last clicked slot time
		private DateTime tmPrevMouseMove;		//Time at the last move of the Mouse
		private int iLastX, iLastY;				//Last X, Y position of the mouse on the arc
		private int OUTER_CIRCLE_MARGIN = 20;	//Plot circle margin

		private EAPLangManager _lm;
		private EAPLanguage	_sCurrentLanguage;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Panel pnlLeft;
		#endregion
		private System.Windows.Forms.Panel pnlCentre;
		private System.Windows.Forms.ToolTip tTipTime;
		private System.Windows.Forms.Timer tipTimer;
		
		#region Constructors and Destructors

		///Default constructor		
		public ClockWidget()
		{
			InitializeComponent();
		}
		#endregion
		#region Public Methods
		public event SlotClickEventHandler SlotClicked
		{
			add
			{
				// Locking serialises add and remove, so concurrent subscribers do not lose each
				// other's handlers.
				lock (this)
				{
					this._slotClicked += value;
				}
			}
			remove
			{
				lock (this)
				{
					this._slotClicked -= value;
				}
			}

		}


		///Fires on SlotClicked event.
		///Actually this should be private; but derived class can use this method also
		///And therefore kept as protected
		///<param name="e">SlotClickEventArgs object.</param>
		///<see cref="SlotClickEventArgs"/> 
		protected virtual void OnSlotClicked(SlotClickEventArgs e)
		{
			// The delegate is null when nobody has subscribed.
			if (_slotClicked != null)
			{
				_slotClicked(this, e);
			}
		}

		///Fires on load event
		///Initializes the properties like fonts, brush with the constants
		///Gets the hour format; 12 hr/ 24 hr format
		///Initializes the last clcked time slot
		///Initializes the slot clock with sample data
		///Draws the original plot point of the menu limits		
		///Refereshes the canvas of the clock
		///<param name="sender">EventGenerator Casual to .NET</param>
		///<param name="e">EventArgs Casual to .NET</param>
		private void ClockWidget_Load(object sender, System.EventArgs e)
		{
			try
			{
				
				_drawFont = EAPConstants.ClockWidgetFont ;
				_drawBrush = new SolidBrush(EAPConstants.ClockWidgetCircleColor);
				_brushPieFillNor = new SolidBrush(EAPConstants.ClockWidgetPieNor);
				_brushPieFillSel = new SolidBrush(EAPConstants.ClockWidgetPieSel);


				// The format is settled before InitSlotData because each piece formats its range
				// with DispHourFormat when it is created.
				if (DispHourFormat == "") 
				{
					DispHourFormat = "24hour";
				}
				// Double-click reuses this value, so it starts as a valid HHMM time.
				LastClickedSlotTime = "0000";			
				// The language comes first: the 12-hour labels read it.
				SetUILanguage();
				// The sample table is empty, so no piece is built and no SlotClicked event is
				// raised here.
				InitSlotData(populateSampleData());
				using (Graphics g = pnlCentre.CreateGraphics())
					drawPlotPoints(g, DispHourFormat);
				refreshSlotClock();
			}
			catch(Exception err)
			{
				Logger.Instance.Log(err);
			}
		}

		///Prepares the background painting for the clock canvas
		///Draws the gradient background for the clock
		///Draws the plot points for the menu limits
		///
		///Casual to .NET, used for postscript scheduling
		///May be used to create Fill Pie on pnlCentre OR any other panel
		///<param name="g">Graphics isng which the canavs is drawn.</param>
		private void prepareCanvas(Graphics g)
		{			
			LinearGradientBrush gBrush = new LinearGradientBrush(new Point(pnlCentre.Width/2+pnlCentre.Location.X,0), 
				new Point(pnlCentre.Width/2+pnlCentre.Location.X, pnlCentre.Height), 
				Color.FromArgb(245,255,255,255), Color.FromArgb(255,200,200,255) ); 			

			Rectangle rect = new Rectangle(OUTER_CIRCLE_MARGIN, OUTER_CIRCLE_MARGIN, pnlCentre.Width - OUTER_CIRCLE_MARGIN*2, 
				pnlCentre.Width - OUTER_CIRCLE_MARGIN*2);
			// Clearing first removes the pieces left from the previous drawing before the dial is
			// refilled.
			g.Clear(pnlCentre.BackColor);					
			g.FillPie(gBrush, rect, 0, 360);
			gBrush.Dispose();
			drawPlotPoints(g, DispHourFormat);			
		}			

		/// Sets the UI language for the Slock Clock
		public void SetUILanguage()
		{
			// Get current language
			_lm = EAPLangManager.Instance;
			_sCurrentLanguage = EAPLangManager.CurrentLanguage;

			_lm.setCulture(_sCurrentLanguage);
		}

		///Refreshes the Time Slot Clock
		///Initializes the graphics
		///Initializes start and end Points
		///Initializes first gradient
		///Fills the scheduling pie if some thing is scheduled in that slot
		///<remark>Casual to .NET</remark>
		public void refreshSlotClock()
		{
			// Nothing, not even the background, is drawn until InitSlotData has created the clock.
			if (_oSlotClock == null) return;
			Graphics g = null;
			try
			{
				g = pnlCentre.CreateGraphics();
			}
			catch(Exception e)
			{
				Logger.Instance.Log(e);
				return;
			}
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			prepareCanvas(g);
			
			//Margin for the Clock widget			
            _clockBorder = OUTER_CIRCLE_MARGIN;
			// The border grows by one pixel per 150 pixels of width, so a 300-pixel panel gets 40
			// + 2 = 42.
			_clockBorder += pnlCentre.Width/150;
			
			//Draw Slot positions
			Point start = new Point(pnlCentre.Width/2 + pnlCentre.Location.X + _clockBorder ,0);
			Point end = new Point(pnlCentre.Width/2 + pnlCentre.Location.X + _clockBorder ,pnlCentre.Height);
			
            Color cStart = EAPConstants.ClockWidgetGradientA;
			Color cEnd = EAPConstants.ClockWidgetGradientB;
			
			// Width is used for both sides so the dial stays round even when the panel is not
			// square.
			Rectangle gRect = new Rectangle(_clockBorder + 2,
				_clockBorder,
				pnlCentre.Width-_clockBorder*2,
				(pnlCentre.Width - _clockBorder*2)
				);

			LinearGradientBrush gBrush = new LinearGradientBrush(start, end, cEnd, cStart);

			g.FillPie(gBrush, gRect, 0, 360);
			Pen mintPen1 = new Pen(Color.MintCream, 1);

			float startDeg = 0;
			float sweepAngle = 0;
			SortedList<SlotPiece, int> spl = _oSlotClock.AllSlots;
			SlotPiece sp;
			foreach(KeyValuePair<SlotPiece, int> kvp in spl)
			{
				sp = kvp.Key;
				// Dividing the int minute count by the float limit keeps the fraction: 0800 to
				// 1000 is 120 / 1440 * 360 = 30 degrees.
				sweepAngle = sp.getTimeDiffInMin()/_oSlotClock.PieceLimit * 360;
				
				if (sweepAngle < 0 ) sweepAngle *= -1; 
				startDeg = sp.getStartDegree(_oSlotClock.PieceLimit);
				g.DrawPie(mintPen1, gRect, startDeg, sweepAngle);
				if (sp.Selected)
				{
					g.FillPie(_brushPieFillSel, gRect, startDeg, sweepAngle);
				}
				else
				{
					g.FillPie(_brushPieFillNor, gRect, startDeg, sweepAngle);
				}				
				
			}
			// The outline is drawn last so it sits on top of the filled pieces.
			g.DrawEllipse(mintPen1, gRect);
			gBrush.Dispose();
			mintPen1.Dispose();
			g.Dispose();
		}
		#endregion
		#region Time Slot Selection methods

		///Selects the slot
		///Marks the selected slot piece
		///Marks the other slot pieces not selected
		///Refreshes the clock widget
		///slotTime HHMM format
		///<returns>id of the selected slot</returns>
		public int SelectSlot(string slotTime)
		{			
			SortedList<SlotPiece, int> spl = _oSlotClock.AllSlots;
			
			int selSlotId = 0;
			
			SlotPiece sp;
			foreach(KeyValuePair<SlotPiece, int> kvp in spl)
			{
				sp = kvp.Key;
				if (sp.containsTime(slotTime))
				{
					// If no piece contains the time, every piece ends up unselected and 0 is
					// returned.
					sp.Selected = true;					
					selSlotId = sp.Id;
				}
				else
					sp.Selected = false;
			}
			
			refreshSlotClock();
			return selSlotId;
		}

		///Selects the slot
		///Marks the selected slot piece
		///Marks the other slot pieces not selected
		///Refreshes the clock widget
		///id id of the slot piece
		///<returns></returns>
		public int SelectSlot(int id)
		{			
			SortedList<SlotPiece, int> spl = _oSlotClock.AllSlots;
			
			int selSlotId = 0;
			
			SlotPiece sp = null;
			foreach(KeyValuePair<SlotPiece, int> kvp in spl)
			{
				sp = kvp.Key;
				// The same rule applies by id: every other piece is cleared, and 0 is returned
				// when no id matches.
				if ((sp.Id) == id)
				{
					sp.Selected = true;					
					selSlotId = sp.Id;
				}
				else
					sp.Selected = false;
			}
			
			refreshSlotClock();
			return selSlotId;
		}


		///Modifies the hour format
		///Modifies the formatted range of the slot
		///<param name="hFormat">12/24 hour format</param>
		public void ModifyHFormat(string hFormat)
		{
			if (_oSlotClock == null) return;
			SortedList<SlotPiece, int> spl = _oSlotClock.AllSlots;
			SlotPiece sp = null;
			SlotFunctions sf = SlotFunctions.getInstance();
			foreach(KeyValuePair<SlotPiece, int> kvp in spl)
			{
				sp = kvp.Key;
				// Rebuilds only the display text from the raw range. Start and end times stay in
				// HHMM, and nothing is repainted here.
				sp.FormattedRange = sf.getSlotTimeRange(sp.RawTimeRange, hFormat);
			}
		}

		///Draws the plot points for the limits of the slots 
		///Places the plot points into time
		///Defualt separation is 90 degree
		private void drawPlotPoints(Graphics g, string hFormat)
		{
			float width = pnlCentre.Width;
			float height = pnlCentre.Height;
	
			// getTimeFromXY measures pointer angles from this centre, so the centre stays at zero
			// until this method has run once.
			_centerX =  width/2;
			_centerY =  height/2;
            double startX = 0;
			double startY = 0;			
			string menuText="";
			// Only the exact string "24hour" gives 24-hour labels; any other value draws the
			// 12-hour set.
			if ( hFormat == "24hour")
			{
				for (int i=0; i<NO_OF_PLOTS; i++)
				{
					switch(i)
					{
						case 0:                            //00:00
                            startX = _centerX - 9;
							startY = 20;
							menuText = "0000" + "\r\n" + "   |";
							break;
						case 1:			                //06:00
							// With the margin at 40, 40 / 1.1 ≈ 36.4, so the label starts about 36
							// pixels left of the right edge.
							startX = width - OUTER_CIRCLE_MARGIN/1.1;
							startY = _centerY - 8;
							menuText = "- 0600";
							break;
						case 2:			                //12:00                            
							startX = _centerX - 10;
							// With the margin at 40, the label starts 48 pixels above the bottom,
							// leaving room for its two lines.
							startY = height - OUTER_CIRCLE_MARGIN*1.2;
							menuText = "   |" + "\r\n" + "1200";
							break;
						case 3:			                //18:00
							startX = 10;
							startY = _centerY - 8;
							menuText = "1800 " + "-";
							break;
					}	
					g.DrawString(
						menuText, 
						_drawFont, 
						_drawBrush,
						new PointF((float)startX,
						(float)startY)
						);
					
				}
			}
			else
			{
				for (int i=0; i<NO_OF_PLOTS; i++)
				{
					switch(i)
					{
						case 0:                             //0 AM
                            startX = _centerX - 24;
							startY = 20;
							// _lm is assigned only in SetUILanguage, so the 12-hour labels need
							// that method to have run first.
							menuText = "12 " + _lm.getString("CLKWIDGET_MIDNIGHT") + "\r\n" +  "        |";
							break;
						case 1:			                //6 AM
							startX = width - OUTER_CIRCLE_MARGIN/1.1;
							startY = _centerY - 8;
							menuText = "- 6 AM";
							break;
						case 2:			                //12 NOON                            
							startX = _centerX - 16;
							startY = height - OUTER_CIRCLE_MARGIN*1.2;
							menuText = "     |"  + "\r\n" +  "12 " + _lm.getString("CLKWIDGET_NOON");
							break;
						case 3:			                 //6 PM
							startX = 8;
							startY = _centerY - 8;
							menuText = "6 PM " + "-";
							break;
					}
					g.DrawString(
						menuText, 
						_drawFont, 
						_drawBrush,
						new PointF((float)startX,
						(float)startY)
						);
					
				}
			}
		}
		#endregion
		#region Getters and Setters

		///Format Hour 12 hour/ 24 hour format.
		public string DispHourFormat
		{
			get{return _dispHourFormat;}
			set{
				_dispHourFormat = value;
				if (value == "24hour") OUTER_CIRCLE_MARGIN = 40;
				else OUTER_CIRCLE_MARGIN = 40;
				// Does nothing before InitSlotData, since ModifyHFormat returns while the clock is
				// null.
				ModifyHFormat(_dispHourFormat);
			}
		}

		///Last clicked Time Slot
		public string LastClickedSlotTime
		{
			get{return _lastClickedSlotTime;}
			set{_lastClickedSlotTime = value;}
		}

		///SlotClock representing this ClockWidget		
		public ClockWidget.SlotClock WidgetSchedule
		{
			get{return _oSlotClock;}
		}

		#endregion
		#region Initalization Methods

		///Initalizes the slot data with a given hashtable
		///The key should be the id while the value should be the raw data/range (24hour unformatted)
		///<param name="data">Raw data in the hashtable format</param>
		///<returns>true ok; false for a null table or a slot that overlaps another, which is left out</returns>
		///<throws>System.Exception</throws>
		public bool InitSlotData(Hashtable data)
		{
			// A null table leaves the current clock as it was.
			if (data == null) return false;	
			
			_slotList = data;	
			// 1440 is the number of minutes in a day, and all start-angle and sweep calculations
			// divide by it.
			_oSlotClock = new ClockWidget.SlotClock(1440);
			
			string sTime = "";
			SlotPiece firstSlot = null;
			bool allInserted = true;
			try
			{
				foreach(DictionaryEntry de in _slotList)
				{
					// Keys must be boxed ints and values must be strings. A wrong type or an
					// unparsable time lands in the catch below.
					sTime = (string)de.Value;
					SlotPiece sp = new SlotPiece((int)de.Key,
						SlotFunctions.getInstance().getSlotTime24h(sTime, (int)SlotType.Beginning),
						SlotFunctions.getInstance().getSlotTime24h(sTime, (int)SlotType.Ending),
						SlotFunctions.getInstance().getSlotTimeRange(sTime, DispHourFormat),
						sTime
						);
					if (!_oSlotClock.insertPiece(sp)) allInserted = false;
					// Hashtable enumeration order is unspecified, so this is whichever entry comes
					// out first, not the earliest slot.
					if (firstSlot == null) firstSlot = sp;
				}

				if (firstSlot != null ) 
					OnSlotClicked(new SlotClickEventArgs(firstSlot.Id, 
					firstSlot.StartTime,
					new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)
					));
			}
			catch(Exception err)
			{
				Logger.Instance.Log(err);
				// By this point _slotList and _oSlotClock already hold the new, partly filled
				// data. The caller receives a plain Exception wrapping the cause.
				throw new Exception("Invalid 24h time slot!", err);
			}
			return allInserted;
		}

		///Prepares the hascode; contains the default value for the snapshot of the clock
		///Casual to .NET
		///<returns></returns>
		private Hashtable populateSampleData()
		{
			Hashtable ht = new Hashtable();			
			return ht;
		}
		#endregion
		#region Event Overrides		
		///Overridden OnPaint; called when ever the clock needs a refresh in UI
		///Repaints the clock
		///<param name="e">PaintEventArgs by default; Casual to .NET</param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);
			// Drawing goes through the panel's own Graphics, not e.Graphics, so every paint of the
			// control redraws the whole dial.
			refreshSlotClock();		
		}

		#endregion
		
		#region EventHandlers
		private void pnlCentre_OnMouseClick(object sender, MouseEventArgs e)
		{
			try 
			{
				base.OnMouseClick (e);

			}
			catch(Exception err)
			{
				Logger.Instance.Log(err);
			}			
		}

		private void pnlCentre_OnMouseMove(object sender, MouseEventArgs e)
		{
			try 
			{
				// tipTimer_Tick reads these values to decide when the pointer has stopped.
				tmPrevMouseMove = DateTime.Now;
				iLastX = e.X;
				iLastY = e.Y;
				tipTimer.Enabled = true;
			}
			catch(Exception err)
			{
				Logger.Instance.Log(err);
			}
		}



		private void tipTimer_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// The tip shows once the pointer has rested for more than a second. The timer is
				// then switched off so the tip does not reappear on every tick.
				if ((DateTime.Now - tmPrevMouseMove).TotalMilliseconds > 1000)
				{
					DisplayTimeToolTip();
					tipTimer.Enabled = false;
				}
			}
			catch(Exception err)
			{
				Logger.Instance.Log(err);
			}
		} //private void tipTimer_Tick(object sender, System.EventArgs e)
		
		private void DisplayTimeToolTip()
		{
			
			
			// Only the exact string "12hour" gives an AM/PM tip; any other value falls back to the
			// 24-hour form.
			if (DispHourFormat == "12hour")
			{
				DateTime theDay = TimeFunctions.getInstance().getTimeFrom24hString(getTimeFromXY(iLastX, iLastY));
				
				tTipTime.Show(theDay.ToString("hh:mm tt"), pnlCentre, iLastX + 15, iLastY,  5000);	
			}
			else
			{
				// TimeOfDay prints as hh:mm:ss, so the first five characters give "HH:mm", e.g.
				// "06:30".
				tTipTime.Show(TimeFunctions.getInstance().getTimeFrom24hString(getTimeFromXY(iLastX, iLastY)).TimeOfDay.ToString().Substring(0,5), pnlCentre, iLastX + 15, iLastY, 5000);	
			}
		}
		
		private void pnlCentre_OnMouseHover(object sender, System.EventArgs e)
		{
            
		}

		private void pnlCentre_OnMouseDown(object sender, MouseEventArgs e)
		{
			try 
			{
				// Check whether any piece 
				LastClickedSlotTime = getTimeFromXY(e.X, e.Y);
				int iSelectedSlot = SelectSlot(LastClickedSlotTime);
				
				// Raised even when no piece was hit, in which case the id is 0.
				OnSlotClicked(new SlotClickEventArgs(iSelectedSlot, LastClickedSlotTime, e)); 

			}
			catch(Exception err)
			{
				Logger.Instance.Log(err);
			}
		}

		private string getTimeFromXY(int X, int Y)
		{
			int menuLimit = 24; // 24 hour format	

			//Measured starting from centre of the clock.
			double x1 = _centerX;
			double y1 = _centerY;

			//USe the coordinates of the mouse;
			double x2 = X;
			double y2 = Y;
			double x3=0, y3 = 0;

			x3 = x2-x1;
			y3 = -(y2-y1);

			// Nudging x3 off zero keeps points on the vertical axis on the positive side of Atan2,
			// so a point straight above the centre reads as 0000.
			if (x3  == 0) x3= 0.0001;
			// Atan2 is given (x, y) with y flipped upward, so the angle runs clockwise from twelve
			// o'clock. dAngle is in half-turns, between -1 and 1: pointing straight right gives
			// 0.5, and straight left gives -0.5.
			double dAngle = Math.Atan2(x3,y3) /Math.PI;

			double dDegs=0, iHour=0, iMin=0;

			if (dAngle > 0)
			{
				// Converts the turn into seconds of a 24-hour day. For the pointer directly right
				// of centre, 3600 * 24 * 0.5 / 2 = 21600 s, which is 0600.
				dDegs = Math.Floor(3600 * menuLimit * dAngle/(2) );
			}
			else
			{
				// Negative angles lie on the left half, so adding a full turn keeps the seconds
				// rising clockwise. For dAngle -0.5, 3600 * 24 * 1.5 / 2 = 64800 s, which is 1800.
				dDegs = Math.Floor(3600 * menuLimit * (2+dAngle)/(2) );
			}
			
			//Now we got degs in HHMMSS
			iHour = Math.Floor(dDegs/3600);
			// The remaining seconds become whole minutes. For 23430 s this gives hour 6 and minute
			// 30, returned as "0630".
			iMin = Math.Floor((dDegs - (3600*iHour))/60);
			string sRetTime = EAPString.getInstance().prefixZeros(iHour.ToString(), 2) + EAPString.getInstance().prefixZeros(iMin.ToString(), 2) ; 
			return sRetTime;
			
			
		}

		private void pnlCentre_OnMouseUp(object sender, MouseEventArgs e)
		{
		}

		private void pnlCentre_DoubleClicked(object sender, System.EventArgs e)
		{
			
			try 
			{
				// Check whether any piece 
				int selectedSlotID = SelectSlot(LastClickedSlotTime);

				OnSlotClicked(new SlotClickEventArgs(selectedSlotID, LastClickedSlotTime, e));
			}
			catch(Exception err)
			{
				Logger.Instance.Log(err);
			}
			
		}
		#endregion
		#region VC++EventHandlers
		private void ClockWidget_DoubleClicked(object sender, System.EventArgs e)
		{
			
		}

		private void pnlCentre_OnMouseLeave(object sender, System.EventArgs e)
		{
			try 
			{
				tTipTime.Hide(pnlCentre);
				
			}
			catch(Exception err)
			{
				Logger.Instance.Log(err);
			}
			
		}
		#endregion		

		private void ClockWidget_OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void pnlCentre_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				refreshSlotClock();
			}
			catch(Exception err)
			{
				Logger.Instance.Log(err);
			}
		}

		#region Component Designer generated code
		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnResize(EventArgs e)
		{
			// Keeps the control square, with the width deciding; the second assignment leaves the
			// width unchanged.
			Height = Width;
			Width = Height;
			base.OnResize (e);
		}

		/// Required method for Designer support do not use.
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlCentre = new System.Windows.Forms.Panel();
            this.tTipTime = new System.Windows.Forms.ToolTip( this.components );
            this.tipTimer = new System.Windows.Forms.Timer( this.components );
            this.SuspendLayout();
            //
            // pnlTop
            //
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 204 ) ), ( ( System.Byte )( 214 ) ), ( ( System.Byte )( 221 ) ) );
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point( 0, 0 );
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size( 113, 1 );
            this.pnlTop.TabIndex = 0;
            //
            // pnlBottom
            //
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 225 ) ), ( ( System.Byte )( 238 ) ), ( ( System.Byte )( 238 ) ) );
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point( 0, 115 );
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size( 113, 1 );
            this.pnlBottom.TabIndex = 1;
            //
            // pnlRight
            //
            this.pnlRight.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 204 ) ), ( ( System.Byte )( 214 ) ), ( ( System.Byte )( 221 ) ) );
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point( 112, 1 );
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size( 1, 114 );
            this.pnlRight.TabIndex = 2;
            //
            // pnlLeft
            //
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 204 ) ), ( ( System.Byte )( 214 ) ), ( ( System.Byte )( 221 ) ) );
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point( 0, 1 );
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size( 1, 114 );
            this.pnlLeft.TabIndex = 3;
            //
            // pnlCentre
            //
            this.pnlCentre.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 225 ) ), ( ( System.Byte )( 238 ) ), ( ( System.Byte )( 238 ) ) );
            this.pnlCentre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentre.Location = new System.Drawing.Point( 1, 1 );
            this.pnlCentre.Name = "pnlCentre";
            this.pnlCentre.Size = new System.Drawing.Size( 111, 114 );
            this.pnlCentre.TabIndex = 4;
            this.pnlCentre.DoubleClick += new System.EventHandler( this.pnlCentre_DoubleClicked );
            this.pnlCentre.MouseLeave += new System.EventHandler( this.pnlCentre_OnMouseLeave );
            this.pnlCentre.Paint += new System.Windows.Forms.PaintEventHandler( this.pnlCentre_Paint );
            this.pnlCentre.MouseMove += new System.Windows.Forms.MouseEventHandler( this.pnlCentre_OnMouseMove );
            this.pnlCentre.MouseClick += new System.Windows.Forms.MouseEventHandler( this.pnlCentre_OnMouseClick );
            this.pnlCentre.MouseDown += new System.Windows.Forms.MouseEventHandler( this.pnlCentre_OnMouseDown );
            this.pnlCentre.MouseHover += new System.EventHandler( this.pnlCentre_OnMouseHover );
            this.pnlCentre.MouseUp += new System.Windows.Forms.MouseEventHandler( this.pnlCentre_OnMouseUp );
            //
            // tTipTime
            //
            this.tTipTime.AutomaticDelay = 200;
            //
            // tipTimer
            //
            this.tipTimer.Tick += new System.EventHandler( this.tipTimer_Tick );
            //
            // ClockWidget
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 64 ) ), ( ( System.Byte )( 64 ) ), ( ( System.Byte )( 64 ) ) );
            this.Controls.Add( this.pnlCentre );
            this.Controls.Add( this.pnlLeft );
            this.Controls.Add( this.pnlRight );
            this.Controls.Add( this.pnlBottom );
            this.Controls.Add( this.pnlTop );
            this.MinimumSize = new System.Drawing.Size( 80, 80 );
            this.Name = "ClockWidget";
            this.Size = new System.Drawing.Size( 113, 116 );
            this.Load += new System.EventHandler( this.ClockWidget_Load );
            this.DoubleClick += new System.EventHandler( this.ClockWidget_DoubleClicked );
            this.Paint += new System.Windows.Forms.PaintEventHandler( this.ClockWidget_OnPaint );
            this.ResumeLayout( false );

		}
		#endregion
		#region com.zentevik.velvatix.eap.clockctrl.ClockWidget.SlotClock
		///SlotClock represents the whole clock for the scheduling application
		///Time slot clock consists of the graphical representations of each time pieces as for demand
		///Expose the methods necessary to manipulate the collection of time pieces
		public class SlotClock
		{
			///Private declarations
			private float pieceLimit;
			private SortedList<SlotPiece, int> allSlots;

			///Constructor
			///Creates a new SlotClock with the specified pieceLimit
			///<param name="pieceLimit">Total number of time slots available to divide into</param>
			///<seealso cref="ClockWidget.SlotPiece">See SlotPiece Class</seealso>
			public SlotClock(float pieceLimit)
			{
				this.pieceLimit = pieceLimit;
				allSlots = new SortedList<SlotPiece, int>();
			}

			///
			///Inserts a slot time only if it does not overlap with the existing
			///<param name="sp">SlotPiece which is to insert.</param>
			///<returns>true if the SlotPiece was inserted; false if it did nor</returns>
			///<seealso cref="ClockWidget.SlotPiece">See SlotPiece Class</seealso>
			///<remarks>Casual to .NET</remarks>
			public bool insertPiece(SlotPiece sp)
			{
				// An overlapping piece is not added, and the caller learns this only from the
				// false result.
				if(!isOverlapped(sp)) 
				{
					// The value stored is the insertion index. Add throws ArgumentException for a
					// key that compares equal to one already held.
					allSlots.Add(sp, allSlots.Count);
					return true;
				}
				return false;
			}

			///Verifies whether the given SlotPiece overlaps with any of the existing
			///<param name="sp">SlotPiece under verification</param>
			///<returns>true if the sp overlaps; false if it doesn't</returns>
			///<remarks>Casual to .NET</remarks>
			///<seealso cref="ClockWidget.SlotPiece">See SlotPiece Class</seealso>
			private bool isOverlapped(SlotPiece sp)
			{
				foreach(KeyValuePair<SlotPiece, int> kvp in allSlots)
				{
					if (kvp.Key.isCrossing(sp))
					{
						return true;
					}
				}				
				return false;
			}

			///Gets/Sets Pie piece limit of a SlotClock
			///<returns>PieceLimit of this SlotClock</returns>
			public float PieceLimit
			{
				get{ return pieceLimit; }
				set{ pieceLimit = value; }
			}

			///Gets the SlotPiece count from a SlotClock collection
			///<returns>Count of the SlotPiece collection</returns>
			///<seealso cref="ClockWidget.SlotPiece">See SlotPiece Class</seealso>
			public int SlotCount
			{
				get{ return allSlots.Count; }
			}
			
			///Gets the Collection of all the SlotPieces for a SlotClock
			///<returns>returns the collection of SlotPiece</returns>
			public SortedList<SlotPiece, int> AllSlots
			{
				get { return allSlots; }
			}
			
			#region Overrides
			///Overriddent toString method.
			///<returns>Returns SlotClock as a string - Casual to .NET</returns>
			public override string ToString()
			{
				return "" ;
			}
			#endregion

		
		} //public class SlotClock
		#endregion
		#region com.zentevik.velvatix.eap.clockctrl.ClockWidget.SlotPiece
		//SlotPiece.//Formatted Range
		public class SlotPiece: IComparable<SlotPiece>
		{
			//Private Declarations
			private int id;
			private string sStartTime;
			private string sEndTime;
			private bool selected;
			private string formattedRange;
			private string rawTimeRange;

			//Constructor
			///Constructs the Slot with the specified id only
			///<param name="id">Identifier of the Slot Piece</param>
			public SlotPiece(int id)
			{
				this.id = id;
				sStartTime = "0000";
				sEndTime = "0100";
			}
			
			///Constructs the slot piece with the given start, end time and range
			///<param name="id">identifier of the slot piece</param>
			///<param name="sStartTime">Start of the Slot</param>
			///<param name="sEndTime">End of the slot</param>
			///<param name="sFormattedRange">Time range formatted</param>
			public SlotPiece(int id, string sStartTime, string sEndTime, string sFormattedRange, string rawTimeRange)
			{
				this.id = id;
				formattedRange = sFormattedRange; //Formatted through SlotFunctions
				// Colons are stripped so that "08:00" and "0800" are stored alike. The parsing
				// below expects exactly four digits in HHMM.
				this.sStartTime = sStartTime.Replace(":","");
				this.sEndTime = sEndTime.Replace(":","");
				this.rawTimeRange = rawTimeRange;
			}

			///Gets the time in terms of minutes between the start and end of this SlotPiece
			///Casual to .NET
			///<returns>Time in minutes between the start and end of this SlotPiece</returns>
			public int getTimeDiffInMin()
			{
				
				DateTime startTime = DateTime.Parse(sStartTime.Substring(0,2) + ":" + sStartTime.Substring(2,2)  +":00");
				DateTime endTime = DateTime.Parse(sEndTime.Substring(0,2) + ":" + sEndTime.Substring(2,2) + ":00");

				int min = 0;
				if (endTime < startTime ) 
				{
					// An end earlier than the start means the slot runs past midnight, so the end
					// moves to the next day. 2200 to 0200 gives 240 minutes, and an equal start
					// and end give 0.
					endTime = endTime.AddDays(1);
				}
				min = (int) (endTime - startTime).TotalMinutes;
				return min;

			}

			public bool containsTime(string slotTime)
			{
				
				DateTime slotDt = DateTime.Parse(slotTime.Substring(0,2) + ":" + slotTime.Substring(2,2)  +":00");
				DateTime startTime = DateTime.Parse(sStartTime.Substring(0,2) + ":" + sStartTime.Substring(2,2)  +":00");
				DateTime endTime = DateTime.Parse(sEndTime.Substring(0,2) + ":" + sEndTime.Substring(2,2) + ":00");

				if (endTime < startTime) 
					endTime = endTime.AddDays(1);
				
				
				if ( (startTime <= slotDt) && (slotDt < endTime) ) 
					return true;

				// Retries one day later so that a time after midnight still falls inside a slot
				// that wraps. For 2200 to 0200, 0100 fails the first test but lies between 22:00
				// and 02:00 of the next day. The end time itself is never contained.
				slotDt = slotDt.AddDays(1);
				if ( (startTime <= slotDt) && (slotDt < endTime) )
					return true;
				
				return false;

			}					

			public int getTimeDiffIn30MinBlock
			{
				get
				{
					// Integer division drops partial blocks, so 75 minutes gives 2.
					return getTimeDiffInMin()/30;
				}
			}
			
			#region Getters and Setters
			///Gets/Sets Id of the SlotPiece
			///<returns>Id of the SlotPiece</returns>
			public int Id
			{
				get{ return id; }
				set{ id = value; }
			}

			///Gets/Sets start time of the SlotPiece
			///<returns>Start Time of the SlotPiece</returns>
			public string StartTime
			{
				get{ return sStartTime; }
				set{ sStartTime = value; }
			}

			///Gets/SetsEndTime of the SlotPiece
			///<returns>End Time of the SlotPiece</returns>
			public string EndTime
			{
				get{ return sEndTime; }
				set{ sEndTime = value; }
			}

			///Gets/Sets Selected state of the SlotPiece
			///<returns>true if the SlotPiece is selected; false if it is not selected</returns>
			public bool Selected
			{
				get{ return selected; }
				set{ selected = value; }
			}

			///Gets/Sets formatted range
			///Gets/Sets Time Range of the SlotPiece
			///<returns>Formatt Time Range of the SlotPiece</returns>
			public string FormattedRange
			{
				get {	return formattedRange; }
				set { formattedRange = value; }					 
			}

			public string RawTimeRange
			{
				get{ return rawTimeRange; }
				set { rawTimeRange = value; }
			}
			#endregion		
						
			//Essential Methods
			///Gets the starting slope or angle at which the pie part should be drawn.
			///<returns>float value containing start angle on Graphics Panel to start the slice</returns>
			public float getStartDegree(float pieceLimit)
			{
				float iHH = float.Parse( sStartTime.Substring(0,2));
				float iMM = float.Parse( sStartTime.Substring(2,2));
				float iTime = iHH*60 + iMM;

				// pieceLimit is the number of minutes on the dial (1440), so each minute is 0.25
				// degrees. 0600 gives 360 * 0.25 = 90 before the shift.
				float iDeg = iTime*(360/pieceLimit);
				// GDI+ measures pie angles clockwise from three o'clock, so subtracting 90 puts
				// 0000 at the top. 0600 then lands at 0, on the right-hand side, matching the
				// labels and getTimeFromXY.
				iDeg -= 90;

				//Start from top
				return iDeg;            
			}
			
			///Calculates the start co-ordinates of this SlotPiece
			///<param name="pieceLimit">Total number of time slots available in clock</param>
			///<param name="length">Length of the circle</param>
			///<returns>Start co-ordinates of this SlotPiece</returns>
			///<seealso cref="ClockWidget.SlotPiece">See SlotPiece Class</seealso>
			public PointF getStartPointF(float pieceLimit, float length)
			{
				float radius = length/3/1.15f;
				float angle = 0;
				float dx = radius * (float)Math.Sin(angle);
				float dy = radius * (float)Math.Cos(angle);
				
				return new PointF(dx, dy);	
			}
						
			#region Overrides
			///Comparer for the SlotPiece collection
			///<param name="other">the other SlotPiece to be compared with</param>
			///<returns>Integer value containing the Equality("0") or greater or less returns positive or negative</returns>
			///<seealso cref="ClockWidget.SlotPiece">See SlotPiece Class</seealso>
			public int CompareTo(SlotPiece other)
			{
				// Orders pieces by start, then by end, so AllSlots enumerates around the dial from
				// 0000. Two pieces with the same start and end compare as equal and count as one
				// key in the SortedList.
				if (StartTime.CompareTo(other.StartTime) != 0)
				{
					return StartTime.CompareTo(other.StartTime) ;
				}
				else if (EndTime.CompareTo(other.EndTime) != 0)
				{
					return EndTime.CompareTo(other.EndTime);
				}
				else
					return 0;

			}

			///Verfies whether the given slotpiece 'other' is crossing this slotpiece
			public bool isCrossing(SlotPiece other)
			{
				// HHMM strings compare as integers in time order, e.g. 0930 < 1000. A slot ending
				// at 1000 and one starting at 1000 do not count as crossing.
				int thisStartTime = int.Parse(StartTime);
				int thisEndTime = int.Parse(EndTime);
				
				int otherStartTime = int.Parse(other.StartTime);
				int otherEndTime = int.Parse(other.EndTime);
				// A piece that ends before it starts runs past midnight, so its end moves to the
				// next day (2200 to 0200 becomes 2200 to 2600). The other piece is then also
				// compared a day earlier and a day later.
				if (thisEndTime < thisStartTime) thisEndTime += 2400;
				if (otherEndTime < otherStartTime) otherEndTime += 2400;
				for (int day = -2400; day <= 2400; day += 2400)
				{
					if (thisStartTime <= otherStartTime + day && otherStartTime + day < thisEndTime) return true;
					if (thisStartTime < otherEndTime + day && otherEndTime + day < thisEndTime) return true;
					if (otherStartTime + day <= thisStartTime && thisStartTime < otherEndTime + day) return true;
					if (otherStartTime + day < thisEndTime && thisEndTime <= otherEndTime + day) return true;
				}
				return false;
			}			
			
			///Overridden toString method.
			///<returns>Returns a SlotPiece as a string - Casual to .NET</returns>
			///<seealso cref="ClockWidget.SlotPiece">See SlotPiece Class</seealso>
			public override string ToString()
			{
				return formattedRange;
			}
			#endregion
			
							
		} //public class SlotPiece

		#endregion
		
	}// public class ClockWidget
} //namespace com.zentevik.velvatix.eap.clockctrl
