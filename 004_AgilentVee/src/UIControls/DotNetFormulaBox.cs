using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using Agilent.Vee.Win32Interop;
using Agilent.Vee.VeerunInterop;

using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.Drawing;
using System.Windows.Forms;

namespace Agilent.Vee.UIControls
{

    public class DotNetFormulaBox : ActiproSoftware.SyntaxEditor.SyntaxEditor
    {
        private const int WM_DESTROY = 0x0002;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_RBUTTONDBLCLK = 0x0206;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;
        private const int WM_MBUTTONDBLCLK = 0x0209;
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WM_SETVALUE = 0x0458;
        private const int CONTROL_KEYDOWN_LPARAM = 0x0001D001;

        private IntPtr m_viewId;        //VeeObject ID, for this CLR text control, viewId is the object ID for the corresponding VEE object.
        private IntPtr m_parentHandle;  //The Handle to the parent container of this control, in this case, the .NET dialog.
        private bool   m_isModal;       //Flag to indicate whether this formulabox is a standalone modal edit box or part of the dialog.
        private bool   m_ignoreInput;   //Flag to filter the input
        private int    m_memberListStartOffset;
        private int    m_infoTipsStartOffset;
        // It can just build one builder for the multi-line edit box, can't initial with the control, 
        // because the Trigger event happens before build and can't get the builder.
        // So let it be the member of this control, and change the pointer position according to the 
        // position pointed by the MemberList and InsightInfo,
        private IntPtr m_IntelliBuilder;
        private static ImageList m_imageList;

        private bool  m_tripleClick;
        private long  m_currentTicks;
        private Point m_currentMoustPt;

        /// <summary>
        /// Initializes a new instance of the DotNetFormulaBox class.
        /// </summary>
        /// <param name="viewId">ViewId of the VEE object that this control is getting created for.</param>
        /// <param name="parentHandle">Handle to the parent container is needed so that mouse events can be triggered from this control to 
        /// the parent container. They have been overridden purposefully to do so, to mimic the old text box behavior.</param>        
        /// <param name="a">Left coord of the control</param>
        /// <param name="b">Top coord of the control</param>
        /// <param name="c">Width of the control</param>
        /// <param name="d">Height of the control</param>
        /// <param name="showHScrollBar">flag for whether the Horizontal Scrollbar is visible or not</param>
        /// <param name="textOnly">flag for whether the control displays just text or it shows general text box area below the text area.</param>        
        public DotNetFormulaBox(IntPtr viewId, IntPtr parentHandle, int a, int b, int c, int d, bool showHScrollBar, 
                        bool textOnly, bool isModal, bool ignoreInput)
        {
            // Store the viewId and parentHandle.
            m_viewId = viewId;
            m_parentHandle = parentHandle;
            m_isModal = isModal;
            m_ignoreInput = ignoreInput;

            m_tripleClick = false;
            m_currentTicks = 0;
            // With the start values of zero ticks and a point at -100, the triple-click test in
            // OnMouseDown stays false until a real double click has been recorded.
            m_currentMoustPt.X = -100;
            m_currentMoustPt.Y = -100;

            this.SetBounds( a, b, c, d );            // Set the bounds for this control.
            this.Caret.InsertWidth = 1;              // Make the caret type insert.
            // Line-number and margin settings come before layout, so the control keeps the given
            // bounds.
            this.SelectionMarginWidth = 0;           // Setting it to 0 with draw the line numbers left of the selection margin
            this.IndicatorMarginVisible = false;     // This is in-order to keep the original window darn and small. Otherwise it draws under the main VEE window.
            this.AcceptsTab = false;                 // Disable handling of the tab key.
            this.IndentationGuidesVisible = false;   // Turn off grid lines
            this.HideSelection = true;               // Hide the selection when the text box doesn't have focus.
            // Set the Scroll Bar type appropriately.
            this.ScrollBarType = ScrollBarType.VerticalAndHorizontal;
            this.SplitType = SyntaxEditorSplitType.NoSplit;

            this.BracketHighlightingVisible = true;
            this.BracketHighlightingInclusive = true;
            // Reading imageList here builds the shared image list on first use.
            this.IntelliPrompt.MemberList.ImageList = imageList;
            this.IntelliPrompt.MemberList.CaseSensitiveMatch = false;

            this.Document.TextChanged += new DocumentModificationEventHandler(Document_TextChanged);

            Assembly myAssembly = Assembly.GetExecutingAssembly();

            using (Stream s = myAssembly.GetManifestResourceStream("Agilent.Vee.FormulaIntellisenseFormat.xml"))
            {
                // The language definition comes from an embedded resource, so syntax highlighting
                // and the trigger keys depend on that resource name.
                this.Document.LoadLanguageFromXml(s, 0);
            }

            VisualStudio2005SyntaxEditorRenderer r = new VisualStudio2005SyntaxEditorRenderer();
            r.Border = new SimpleBorder(SimpleBorderStyle.Flat, SystemColors.Control);
            this.Renderer = r;

        }

        /// <summary>
        /// Overriding the Control.ReadOnly to determine whether the Text is read-only, and we apply this to the Document, 
        /// as it is the equivalent of this ReadOnly property. If we set just the control's ReadOnly property, it doesn't 
        /// respond to whether the control is focused or not. Hence the changes have to be made at the Document level.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this.Document.ReadOnly;
            }

            set
            {
                // When the box ignores input, it stays read-only whatever value is set.
                this.Document.ReadOnly = value || m_ignoreInput;
            }
        }

        public bool IsModal
        {
            get
            {
                return m_isModal;
            }
        }

        public IntPtr ParentHandle
        {
            get
            {
                return m_parentHandle;
            }
        }

        public bool IgnoreInput
        {
            get
            {
                return m_ignoreInput;
            }
        }

        public bool CanUndo
        {
            get
            {
                return this.Document.UndoRedo.CanUndo;
            }
        }

        public bool CanRedo
        {
            get
            {
                return this.Document.UndoRedo.CanRedo;
            }
        }

        public string UndoActionName
        {
            get
            {
                if (CanUndo)
                {
                    // The most recent action is at the top of the stack, at index Count - 1.
                    return this.Document.UndoRedo.UndoStack.GetName(this.Document.UndoRedo.UndoStack.Count - 1);
                }
                else
                    return null;
            }
        }

        public string RedoActionName
        {
            get
            {
                if (CanRedo)
                {
                    return this.Document.UndoRedo.RedoStack.GetName(this.Document.UndoRedo.RedoStack.Count - 1);
                }
                else
                    return null;
            }
        }

        public ImageList imageList
        {
            get
            {
                // The image list is static, so it is built once from the host bitmaps and shared
                // by every instance.
                if (m_imageList == null)
                {
                    //init a imagelist
                    m_imageList = new ImageList();
                    // Aqua pixels in the host bitmaps are drawn as transparent.
                    m_imageList.TransparentColor = Color.Aqua;
                    int iBitmapCount = VeerunNativeMethods.bitmapsGetNumBitmaps();
                    for (short i = 0; i < iBitmapCount; i++)
                    {
                        int iImageSize = VeerunNativeMethods.bitmapsGetBitmapNumBytes(i);
                        byte[] bmpData = new byte[iImageSize];
                        VeerunNativeMethods.bitmapsGetBitmapData(i, bmpData, iImageSize);
                        MemoryStream strm = new MemoryStream(bmpData);

                        Image img = Image.FromStream(strm);

                        m_imageList.Images.Add(img);
                    }
                }
                return m_imageList;
            }
        }


        public string ErrorTipsSpanIndicatorLayersName
        {
            get
            {
                return "ErrorTips";
            }
        }

        public override Color BackColor
        {
            set
            {
                ((VisualStudio2005SyntaxEditorRenderer)this.RendererResolved).TextAreaBackgroundFill =
                    new SolidColorBackgroundFill(value);
            }
        }

        /// <summary>
        /// Overrides the OnKeyDown to handle Return key press events. The base event handler is also 
        /// called to update the Text etc before doing the Return key press event handling.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Base runs first so that the new line is in the document before the host is told to
            // commit.
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Return)
            {
                // so the linesCommit knows who to call.
                Win32NativeMethods.SendMessage(this.Handle, WM_SETVALUE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Overrides the OnKeyPress to handle punctuation key events - to enable 
        /// the 'onUpdate' event to be fired if the punctuation you pressed causes the 
        /// control to lose focus.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            try
            {
                // Exceptions from base key handling are swallowed so that the commit message below
                // is still sent.
                base.OnKeyPress(e);
            }
            catch { }
            // Punctuation and "=" can end an entry, so the host is told to take the value now,
            // before focus might move.
            if (char.IsPunctuation(e.KeyChar) || e.KeyChar == '=')
            {
                Win32NativeMethods.SendMessage(this.Handle, WM_SETVALUE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Overrides the OnGotFocus to enable bracket highlighting as configured and
        /// notify VEE that this control has the focus.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Bracket highlighting follows the host setting again each time the box gets focus,
            // and is switched off on focus loss.
            BracketHighlightingVisible = VeerunNativeMethods.isMatchBracketEnabled();
            VeerunNativeMethods.veeViewsNotifyFocusSetTo(m_viewId);
        }

        /// <summary>
        /// Overrides the OnLostFocus to clear the context for the control and commit
        /// the text to the VEE model.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            try
            {
                BracketHighlightingVisible = false;
                // Passing zero tells the host that no view has focus.
                VeerunNativeMethods.veeViewsNotifyFocusSetTo(IntPtr.Zero);
                // Focus loss commits the text. Any failure is swallowed, so losing focus never
                // throws.
                this.UpdateVEEModel();
            }
            catch { }
        }

        /// <summary>
        /// Overrides the OnHandleCreated event to notify VEE of the window handle of this control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The host needs this control's window handle before it can send messages to it.
            VeerunNativeMethods.veeViewsNotifyWndHandleCreated(m_viewId, Handle);
        }

        protected override void WndProc(ref System.Windows.Forms.Message message)
        {
            // Parameter tips are hidden when the window is destroyed, so that no tip is left open
            // for an editor that no longer exists.
            if (message.Msg == WM_DESTROY && IntelliPrompt != null && IntelliPrompt.ParameterInfo != null)
            {
                 IntelliPrompt.ParameterInfo.Hide();
            }

            // In host modal behavior, a box that is not modal forwards every mouse button message
            // to the parent and swallows it. The text area never sees these clicks.
            if (VeerunNativeMethods.isVeeModalBehavior() && !IsModal)
            {
                switch (message.Msg)
                {
                    case WM_LBUTTONDOWN:
                    case WM_LBUTTONUP:
                    case WM_LBUTTONDBLCLK:
                    case WM_MBUTTONDOWN:
                    case WM_MBUTTONUP:
                    case WM_MBUTTONDBLCLK:
                    case WM_RBUTTONDOWN:
                    case WM_RBUTTONUP:
                    case WM_RBUTTONDBLCLK:
                        // The posted message keeps the original coordinates, which are relative to
                        // this control.
                        Win32NativeMethods.PostMessage((IntPtr)m_parentHandle, message.Msg,message.WParam.ToInt32(), message.LParam.ToInt32());
                        return;
                    default:
                        break;
                }
            }

            #region control shortcuts and function keys
            // GetKeyState returns a negative value while the key is down, so this branch only runs
            // while Ctrl is held.
            if (message.Msg == WM_KEYDOWN && Win32NativeMethods.GetKeyState((int)Keys.ControlKey) < 0)
            {
                switch (message.WParam.ToInt32())
                {
                    case (int)Keys.E:
                    case (int)Keys.F:
                    case (int)Keys.G:
                    case (int)Keys.H:
                    case (int)Keys.M:
                    case (int)Keys.N:
                    case (int)Keys.O:
                    case (int)Keys.R:
                    case (int)Keys.S:
                    case (int)Keys.T:
                    case (int)Keys.U:
                    case (int)Keys.W:
                        // Popups are closed and focus moves to the parent before the keys are
                        // reposted, so that the parent handles these Ctrl shortcuts and not this
                        // editor.
                        IntelliPrompt.MemberList.Abort();
                        IntelliPrompt.ParameterInfo.Hide();
                        Win32NativeMethods.SetFocus(m_parentHandle);
                        // A Ctrl key-down is posted before the letter so that the parent sees the
                        // same key order as a real Ctrl chord.
                        Win32NativeMethods.PostMessage(m_parentHandle, WM_KEYDOWN, (int)Keys.ControlKey, CONTROL_KEYDOWN_LPARAM);
                        Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                        return;
                    default:
                        break;
                }
            }
            if (message.Msg == WM_KEYDOWN)
            {
                switch (message.WParam.ToInt32())
                {
                    case (int)Keys.F5:
                    case (int)Keys.F1:
                        Win32NativeMethods.SetFocus(m_parentHandle);  //set the focus on the parent, to avoid infinite q message loop.
                        Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                        return;
                    default:
                        break;
                }
            }
            #endregion control shortcuts and function keys

            #region escape
            //'escape' can not pass to avoid it being captured by vee application.
            if (message.Msg == WM_KEYDOWN && message.WParam.ToInt32() == (int)Keys.Escape)
            {
                // Clearing focus raises OnLostFocus, which commits the text to the model. Base
                // still gets the key afterwards so that the editor can close its own popups.
                Win32NativeMethods.SetFocus(IntPtr.Zero);
                base.WndProc(ref message);
                return;
            }
            #endregion escape

            #region mouse event will pass to the dialog.
            // Right clicks always go to the parent, whatever the modal state, so the editor shows
            // no context menu of its own.
            if (message.Msg == WM_RBUTTONDOWN)
            {
                Win32NativeMethods.SetFocus(m_parentHandle);
                Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                return;
            }
            if (message.Msg == WM_RBUTTONUP)
            {
                Win32NativeMethods.PostMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                return;
            }
            if (message.Msg == WM_LBUTTONDOWN && !IsModal)
            {
                // Send the mouse message to the VEE host window first and then set focus back to this control.
                Win32NativeMethods.SetFocus(m_parentHandle);
                Win32NativeMethods.SendMessage(m_parentHandle, message.Msg, message.WParam, message.LParam);
                Win32NativeMethods.SetFocus(Handle);
                // The click also reaches base so that the caret moves to the click point after the
                // host has seen it.
                base.WndProc(ref message);
                return;
            }
            if (message.Msg == WM_LBUTTONUP && !IsModal)
            {
                DotNetEvent.TranslateOriginAndSendMouseMessage(message, this, m_parentHandle);
                base.WndProc(ref message);
                return;
            }
            if (message.Msg == WM_MOUSEWHEEL)
            {
                // The high word of WParam holds the signed wheel delta. An arithmetic shift right
                // keeps its sign, so 0xFF880000 gives -120 and 0x00780000 gives 120. The message
                // is not passed to base, so only OnMouseWheel handles it.
                int delta = message.WParam.ToInt32() >> 16;
                MouseEventArgs e = new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta);
                OnMouseWheel(e);
                return;
            }
            #endregion mouse event will pass to the dialog.

            base.WndProc(ref message);

        }

        protected override void OnTriggerActivated(TriggerEventArgs e)
        {
            base.OnTriggerActivated(e);
            if (!IsFormulaIntellisenseEnabled())
                return;

            // No completion inside comments or strings.
            IToken token = Document.Tokens.GetTokenAtOffset(Caret.Offset-2);
            if (IsTokenCommentOrString(token))
                return;

            //making sure that the string is found properly.
            string memberListExpr = FindChainedExpr(Caret.Offset - 1);
            if (memberListExpr == "")
                return;

            string sentences = PreviousSentences();

            //clear the IntelliPrompt.MemberList
            this.IntelliPrompt.MemberList.Clear();

            // A zero builder means the host has nothing to offer for this expression, so nothing
            // is shown.
            IntPtr builder = VeerunNativeMethods.buildIntelliBuilder(m_viewId, memberListExpr, sentences);
            if (builder == IntPtr.Zero)
                    return;
                  
            if (e.Trigger.Key == "MemberListTrigger")
                    VeerunNativeMethods.buildMemberList(builder);
            else if (e.Trigger.Key == "EquationTrigger")
                    VeerunNativeMethods.buildEquationList(builder);

            // If there's no items in the memberList, abort popping up the MemberList.
            if (this.IntelliPrompt.MemberList.Count == 0)
            {
                // A builder with an empty list is freed here. Otherwise ownership passes to
                // m_IntelliBuilder, which is freed when the member list closes.
                VeerunNativeMethods.freeBuilder(builder);
                return;
            }

            m_memberListStartOffset = Caret.Offset;
            m_IntelliBuilder = builder;

            //Giving the focus to the formulaBox because the MemberList.Show(offset,Length) function seems to need the
            //formulabox to have focus.
            this.Focus();            
            this.IntelliPrompt.MemberList.Abort();
           
            this.IntelliPrompt.MemberList.Show();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!IsFormulaIntellisenseEnabled())
                return;

            if (this.SelectedView.SelectedText != "")
                return;

            //Bugfix6288. To make the tab key commit the memberList
            if (e.KeyCode == Keys.Tab && IntelliPrompt.MemberList.Visible && IntelliPrompt.MemberList.SelectedItem != null)
            {
                IntelliPrompt.MemberList.Complete();
                return;
            }

            // Using <ClT><SPACE> to build the MemberList again if said Visible is false. 
            if (e.Control == true && !e.Shift && e.KeyCode == Keys.Space && !IntelliPrompt.MemberList.Visible)
            {
                BuildMemberList(false);
                return;
            }
            
            // Using <CTL><SHIFP><SPACE> to build the InsightInfo again if said Visible is false.
            if (e.Control == true && e.Shift && e.KeyCode == Keys.Space && !IntelliPrompt.ParameterInfo.Visible)
            {
                BuildInsightInfo();
                return;
            }
        }

        protected override void OnKeyTyping(KeyTypingEventArgs e)
        {

            // Tab is cancelled so that no tab is inserted. On key-up, Tab commits the member list
            // instead.
            if (e.KeyData == Keys.Tab)
                e.Cancel = true; //cancel 'tab'
            // char.IsPunctuation counts "_" as punctuation, but "_" is part of identifiers, so it
            // must not close the list.
            if (e.KeyChar != '_' && Char.IsPunctuation(e.KeyChar)) //trim the '_'
                this.IntelliPrompt.MemberList.Abort();

            base.OnKeyTyping(e);
        }


        protected override void OnKeyTyped(KeyTypedEventArgs e)
        {
            base.OnKeyTyped(e);
            if (!IsFormulaIntellisenseEnabled())
                return;

            //Does not support formulaIntelliSense when user select some text from a word to another word 
            if (this.SelectedView.SelectedText != "")
                return;

            //What should do when key is typed,
            //It can't separate the typing action and paste action
            switch (e.KeyChar) 
            {
                case '(':
                    BuildInsightInfo();
                    break;
                case ')':
                    IntelliPrompt.ParameterInfo.Hide();
                    break;
                case ',':
                    BuildInsightInfo();
                    break;
                default:
                    if(!this.IntelliPrompt.MemberList.Visible && char.IsLetter(e.KeyChar))
                        BuildMemberList(true);
                    break;
            }                   
        }

        protected override void OnSelectionChanged(SelectionEventArgs e)
        {
            base.OnSelectionChanged(e);

            //case 1: Text is selected. All the hints will hide.
            if (this.SelectedView.Selection.Length > 0)
            {
                this.IntelliPrompt.ParameterInfo.Hide();
                this.IntelliPrompt.MemberList.Abort();
                return;
            }
            /* case 2: The member list is visible. when move the caret up the text inserting point. MemberList Close.
             * case 3: The informationtips is visible. When move the caret up the text inserting point. information tips Clsoe
             * case 4: The informationtips is visible and move the cursor but the number of "," in function doesn't change. the 
             * information tips remain.
             */

            //case 2
            if (IntelliPrompt.MemberList.Visible
                && this.SelectedView.Selection.StartOffset < m_memberListStartOffset)
            {
                this.IntelliPrompt.MemberList.Abort();
                return;
            }
            //case 3
            if (IntelliPrompt.ParameterInfo.Visible
                && this.SelectedView.Selection.StartOffset < m_infoTipsStartOffset)
            {
                IntelliPrompt.ParameterInfo.Hide();
                return;
            }
            //case 4
            if (IntelliPrompt.ParameterInfo.Visible)
            {
                try
                {
                    int lastOffset = this.Document.PositionToOffset(e.LastCaretDocumentPosition);
                    // If the caret moved one character across "(" or ")", the enclosing call may
                    // have changed, so the tips are built again from scratch.
                    if ((lastOffset - this.Caret.Offset == 1
                        && (Document.Text[Caret.Offset] == '(' || Document.Text[Caret.Offset] == ')'))
                        || (lastOffset - this.Caret.Offset == -1
                        && (Document.Text[Caret.Offset - 1] == '(' || Document.Text[Caret.Offset - 1] == ')')))
                    {
                        BuildInsightInfo();
                        return;
                    }

                    int position;

                    // CountParameterCommas() counts the commas between the opening bracket and the caret,
                    // which is the position of the parameter that matches the information tip.
                    position = CountParameterCommas(this.Caret.Offset - 1);
                    if (position == -1)
                        return;
                    InfoTipsBoldParameterAt(position);
                    IntelliPrompt.ParameterInfo.MeasureAndResize(new System.Drawing.Point());
                }
                catch (IndexOutOfRangeException) { }
                catch (ArgumentOutOfRangeException) { }
            }
        }

        private void Document_TextChanged(object sender, DocumentModificationEventArgs e)
        {
            // Clear error tips
            if (Document.SpanIndicatorLayers[this.ErrorTipsSpanIndicatorLayersName] != null)
                Document.SpanIndicatorLayers[this.ErrorTipsSpanIndicatorLayersName].Clear();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            m_currentTicks = DateTime.Now.Ticks / 10000;
            m_currentMoustPt = e.Location;
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A triple click is a mouse-down that comes within the system double-click time and
            // double-click rectangle of the last double click. Ticks / 10000 gives milliseconds,
            // the unit of DoubleClickTime. For example, a double click at 5000 ms with a 500 ms
            // double-click time makes a mouse-down at 5400 ms count as a third click, but one at
            // 5600 ms does not.
            if (m_currentTicks + SystemInformation.DoubleClickTime >= DateTime.Now.Ticks / 10000)
            {
                if (Math.Abs(e.X - m_currentMoustPt.X) <= SystemInformation.DoubleClickSize.Width)
                {
                    if (Math.Abs(e.Y - m_currentMoustPt.Y) <= SystemInformation.DoubleClickSize.Height)
                    {
                        m_tripleClick = true;
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_tripleClick)
            {
                m_tripleClick = false;
                // The selection runs from the caret line's start to its end, so it covers only the
                // clicked line. It is set after base.OnMouseUp so that it replaces whatever
                // selection the base click handling made.
                this.SelectedView.Selection.MoveToLineStart();
                this.SelectedView.Selection.SelectToLineEnd();
            }
        }

        protected override void OnIntelliPromptMemberListItemDescriptionRequested(EventArgs e)
        {
            base.OnIntelliPromptMemberListItemDescriptionRequested(e);
            IntelliPromptMemberListItem item = this.IntelliPrompt.MemberList.SelectedItem;
            // Descriptions are fetched from the host lazily, and only for items that do not have
            // one yet.
            if (item.Description == "")
            {
                string text = item.Text;
                VeerunNativeMethods.getMemberItemDescription(m_IntelliBuilder, text);
            }
        }


        protected override void OnIntelliPromptMemberListClosed(CancelEventArgs e)
        {
            base.OnIntelliPromptMemberListClosed(e);
            // Check to see if the builder object has been disposed off. It sometimes happens that 
            // if the focus is not on this control (multiline text box) and the memberList pops over
            // the container dialog (which doesn't have this control), wm_close is sent. When that happens,
            // we have to dispose off the intellibuilder and allow the container dialog to close.
            if (m_IntelliBuilder != IntPtr.Zero)
            {
                VeerunNativeMethods.freeBuilder(m_IntelliBuilder);
                m_IntelliBuilder = IntPtr.Zero;
            }
        }

        private void BuildInsightInfo()
        {
            IntelliPrompt.ParameterInfo.Info.Clear();

            // Search back for the opening bracket that matches the caret position.
            int offset = FindForwardMatchingBracket(")", Caret.Offset);
            // Any value below 1 means that no "(" was found, or that it sits at offset 0 with no
            // name before it.
            if (offset < 1)
                return;

            int position = CountParameterCommas(this.Caret.Offset - 1);
            if (position == -1)
                return;

            string expr = FindChainedExpr(offset);
            string sentences = PreviousSentences();

            IntPtr builder = VeerunNativeMethods.buildIntelliBuilder(m_viewId, expr, sentences);
            if (builder == IntPtr.Zero)
                return;

            // This moves past "(" so the tip anchors on the first argument position.
            offset++; //The word'(' made the second character is location of the 'IntelliPrompt.ParameterInfo'. make it first

            bool isDotNetConstructor = false;
            // For CreateInstance, when its first two arguments are quoted literals, the host
            // builds constructor tips for that class and assembly. For example,
            // "System.Text.StringBuilder", "mscorlib" gives the class System.Text.StringBuilder in
            // assembly mscorlib. Both arguments must start and end with a quote.
            if (string.Compare(expr, "CreateInstance", true) == 0)
            {
                char[] splitTag = { ',' };
                char[] cutTags = {'"'};
                string EMP = this.Document.GetSubstring(offset, this.Caret.Offset - offset);
                string[] strValues = EMP.Split(splitTag);
                if (strValues.Length >= 2)
                {
                    String className = strValues[0].Trim();
                    String assemblyName = strValues[1].Trim();
                    if (assemblyName.StartsWith("\"") && assemblyName.EndsWith("\"")
                        && className.StartsWith("\"") && className.EndsWith("\""))
                    {
                        // Filter out the " and other space characters
                        className = className.Trim(cutTags);
                        assemblyName = assemblyName.Trim(cutTags);
                        
                        VeerunNativeMethods.buildInsightInfoForDotNetConstructor(builder, assemblyName, className);
                        isDotNetConstructor = true;
                    }
                }
            }
            if (!isDotNetConstructor)
            {
                VeerunNativeMethods.buildInsightInfo(builder);
                VeerunNativeMethods.freeBuilder(builder);
            }
            // No overloads means no tip, so m_infoTipsStartOffset keeps its previous value.
            if (IntelliPrompt.ParameterInfo.Info.Count == 0)
                return;

            m_infoTipsStartOffset = offset;

            InfoTipsBoldParameterAt(position);
            IntelliPrompt.ParameterInfo.Show(m_infoTipsStartOffset);
        }

        private void BuildMemberList(bool instantCompletionFlag)
        {
            IntelliPrompt.MemberList.Clear();

            IToken token = Document.Tokens.GetTokenAtOffset(this.Caret.Offset - 1);   
            if (IsTokenCommentOrString(token))
                return;

            token = SkipSpaceAndLineTerminatorTokenForward(token);
            string memberListExpr = "";
            bool equationsListFlag = false;
            if (token.Key == "IdentifierToken")
            {
                // A token at offset 0 has nothing before it to inspect.
                if (token.StartOffset != 0)
                {
                    // Attempte to find the previous member expression
                    IToken previousToken = SkipSpaceAndLineTerminatorTokenForward(Document.GetTokenStream(token).ReadReverse());
                    // After "." the list is for members of the chain before the dot. After "=" an
                    // equation list is wanted with no expression.
                    if (Document.GetTokenText(previousToken) == ".")
                        memberListExpr = FindChainedExpr(previousToken.StartOffset);
                        // Can't find "." then find "="
                    else if (Document.GetTokenText(previousToken) == "=")
                    {
                        memberListExpr = "";
                        equationsListFlag = true;
                    }
                }
            }
            // We know token is not a IdentifierToken_Key word. The first char we input in the Control is undefine token (is not IdentifierToken and WhiteSpaceToken).
            // So we need to check it if it is the "." or not
            else
            {
                // offset 0 is undefined token even whitespace or not, it is impossible it has member list when we read toke at offset 0.
                if (this.Caret.Offset > 0)
                {
                    // Here the caret token itself is "." or "=", so the chain to its left is
                    // looked up.
                    if (Document.GetTokenText(token) == "." || Document.GetTokenText(token) == "=")
                    {
                        memberListExpr = FindChainedExpr(token.StartOffset);
                        if (Document.GetTokenText(token) == "=")
                            equationsListFlag = true;
                    } 
                }
            }
            // On normal user input, only pop up the list for a newly started word without a member expression.
            if (instantCompletionFlag)
            {
                // On ordinary typing, the list only pops up on the first letter of a new word.
                // That means the identifier must start right before the caret and must not follow
                // "." or "=".
                if (memberListExpr != "" || token.StartOffset != this.Caret.Offset - 1)
                    return;
            }

            string sentences = PreviousSentences();

            IntPtr builder = VeerunNativeMethods.buildIntelliBuilder(m_viewId, memberListExpr, sentences);
            if (builder == IntPtr.Zero)
                return;

            if (equationsListFlag)
            {
                VeerunNativeMethods.buildEquationList(builder);
                // If no equations are offered, the same builder falls back to a plain member list
                // for an empty expression.
                if (IntelliPrompt.MemberList.Count == 0)
                {
                    VeerunNativeMethods.setBuilderExpr(builder, String.Empty);
                    VeerunNativeMethods.buildMemberList(builder);
                }
            }
            else
            {
                VeerunNativeMethods.buildMemberList(builder);
            }
            // If there's no items in the memberList, abort popping up the MemberList.
            if (IntelliPrompt.MemberList.Count == 0)
            {
                VeerunNativeMethods.freeBuilder(builder);
                return;
            }

            // Moving the caret before this offset closes the list (see OnSelectionChanged).
            m_memberListStartOffset = token.StartOffset;
            m_IntelliBuilder = builder;

            //Giving the focus to the formulaBox because the MemberList.Show(offset,Length) function seems to need the
            //formulabox to have focus.
            this.Focus();
            this.IntelliPrompt.MemberList.Abort();

            //MemberList.Show() pops up the MemberList normally when you type anything. 
            //MemberList.Show(position, length) moves the MemberList box depending on the position and length of the 'member expression' you are typing.
            if (token.Key == "IdentifierToken")
                this.IntelliPrompt.MemberList.Show(token.StartOffset, token.Length);
            else
                this.IntelliPrompt.MemberList.Show();
        }


        private string PreviousSentences()
        {
            FindReplaceOptions options = new FindReplaceOptions();
            options.FindText = ";";
            options.SearchUp = true;
            FindReplaceResultSet set;
            FindReplaceResult result;
            // The search starts just before the selection end and runs upward for ";".
            int searchPos = this.SelectedView.Selection.EndOffset - 1;

            // To enable Find function to bypass the ";" in the comment
            do
            {
                // The search repeats while the ";" found lies inside a comment or string, so only
                // real statement separators count.
                set = Document.FindReplace.Find(options, searchPos);
                if ((set.PastDocumentEnd) || (set.Count == 0))
                {
                    return "";
                }
                result = set[0];
                searchPos = result.StartOffset;
            } while (result.StartOffset != 0 && this.IsTokenCommentOrString(this.Document.Tokens.GetTokenAtOffset(searchPos)));
            if (result == null || result.StartOffset == 0)
            {
                return "";
            }
            else
            {
                // This returns all text before the last real ";" with "\n" turned into "\r". For
                // example, "a=1;\nb=" gives "a=1". If there is no ";", or it sits at offset 0, the
                // result is empty.
                return Document.GetSubstring(0, result.StartOffset).Replace('\n', '\r');
            }
        }

        //offset is the end position of the text to be look up
        private string FindChainedExpr(int offset)
        {
            if (offset < 1)
                return "";

            IToken token = Document.Tokens.GetTokenAtOffset(offset - 1);
            token = SkipSpaceAndLineTerminatorTokenForward(token);
            string chainedExpr = "";
            // Walks backwards from offset and rebuilds a member chain. Identifiers are kept, a
            // call's argument list becomes "()", and an indexer's contents are dropped. For
            // example, text ending in "a.b(1).c[2]" gives "a.b().c". The result is empty when
            // there is no identifier or closing bracket before offset.
            while (token.Key == "IdentifierToken" || token.Key == "CloseParenthesisToken" || token.Key == "CloseSquareBraceToken")
            {
                string text = Document.GetTokenText(token);
                switch (token.Key)
                {
                    case "IdentifierToken":
                        chainedExpr = text + chainedExpr;
                        break;
                    case "CloseParenthesisToken":
                    case "CloseSquareBraceToken":
                        // Jumps to the matching opening bracket so that the bracket's contents
                        // never become part of the chain. An unmatched bracket makes the whole
                        // result empty.
                        offset = FindForwardMatchingBracket(text, token.StartOffset);
                        if (offset < 1)
                            return "";
                        if (text == ")")
                            chainedExpr = "()" + chainedExpr;
                        token = Document.Tokens.GetTokenAtOffset(offset);
                        break;
                    default:
                        break;
                }
                if (token.StartOffset == 0)
                    break;
                TokenStream tokenStream = Document.GetTokenStream(token);
                IToken preToken = tokenStream.ReadReverse();
                preToken = SkipSpaceAndLineTerminatorTokenForward(preToken);
                // Two identifiers with only whitespace between them end the chain, so "x y" yields
                // just "y".
                if (preToken.Key == "IdentifierToken" && token.Key == "IdentifierToken")
                    break;
                else
                    token = preToken;

                //section of code for moving the text been look up pointer to next member expression
                if (!IsTokenCommentOrString(token) && Document.GetTokenText(token) == ".")
                {
                    chainedExpr = "." + chainedExpr;
                    if (token.StartOffset == 0)
                        break;
                    tokenStream = Document.GetTokenStream(token);
                    token = tokenStream.ReadReverse();
                    token = SkipSpaceAndLineTerminatorTokenForward(token);
                }
            }
            return chainedExpr;
        }

        //Regularize information tips and bold a parameter
        //Argument 
        //          infoTip - from builder info string
        //          position - parameter position, be from 0.
        //          isSuccessed - false if the info tip has no parameter at position.
        //Return value - bolded information tip
        private string BoldParameterAt(string infoTip, int position, out bool isSuccessed)
        {
            // Split to two part, one for parameter infos, the other is other description
            string[] splitContents = infoTip.Split(new string[] { "<br />" }, 2, StringSplitOptions.RemoveEmptyEntries);

            string expression = splitContents[0];

            // Get the parameter block.
            int bracketFirst, bracketLast;
            // The parameter block is taken between the last "(" and the last ")" of the signature
            // part. For example, "f(int a, int b)<br />desc" with position 1 becomes "f(int a,<b>
            // int b</b>)<br />desc". The "<b>" goes before the leading space.
            bracketFirst = expression.LastIndexOf('(');
            bracketLast = expression.LastIndexOf(')');
            string parameters = expression.Substring(bracketFirst + 1, bracketLast - bracketFirst - 1);
            // Split to each parameter
            if (parameters.Trim() == "")
            {
                isSuccessed = false;
                return infoTip;
            }
            string[] parameterInfos = parameters.Split(',');

            // A position past the last parameter leaves the tip unchanged and marks this overload
            // as unable to take that many arguments.
            if (position >= parameterInfos.Length)
            {
                isSuccessed = false;
                return infoTip;
            }
            isSuccessed = true;
            for (int i = 0; i < parameterInfos.Length; i++)
            {
                if (i == position)
                {
                    // Dealed before
                    if (parameterInfos[i].StartsWith("<"))
                        continue;
                    parameterInfos[i] = parameterInfos[i].Insert(parameterInfos[i].Length, "</b>");
                    parameterInfos[i] = parameterInfos[i].Insert(0, "<b>");
                }
                else
                {
                    // Not dealed before
                    if (!parameterInfos[i].StartsWith("<"))
                        continue;
                    // This removes "</b>" (4 characters) from the end and "<b>" (3 characters)
                    // from the start, undoing exactly what the bolding branch added.
                    parameterInfos[i] = parameterInfos[i].Remove(parameterInfos[i].Length - 4, 4);
                    parameterInfos[i] = parameterInfos[i].Remove(0, 3);
                }
            }
            parameters = "";
            foreach (string parameterInfo in parameterInfos)
            {
                parameters = parameters + parameterInfo + ',';
            }
            // This drops the trailing comma added by the loop. parameterInfos is never empty here
            // because a blank parameter block returned earlier.
            parameters = parameters.Remove(parameters.Length - 1);
            expression = expression.Substring(0, bracketFirst + 1) + parameters + ')';
            if (2 == splitContents.Length)
                return expression + "<br />" + splitContents[1];
            else
                return expression;
        }
                

        // Count the paramenter commos before the control one and the method name text is located by offset.
        //
        // Returned value is the control paramenter positoin, or -1 if no opening bracket is found.
        private int CountParameterCommas(int offset)
        {
            int position = 0;

            IToken token = this.Document.Tokens.GetTokenAtOffset(offset);
            TokenStream tokenStream = this.Document.GetTokenStream(token);
            // Walks backwards to the unmatched "(" and counts the commas at this nesting level.
            // Nested "(...)" and "[...]" groups are skipped as a whole. For example, "f(a, g(b,
            // c), " gives 2. It returns -1 if the start of the document is reached first.
            for (string text = Document.GetTokenText(token); text != "("; text = Document.GetTokenText(token))
            {
                switch (text)
                {
                    case ",":
                        position++;
                        token = tokenStream.ReadReverse();
                        break;
                    case ")":
                    case "]":
                        offset = FindForwardMatchingBracket(Document.GetTokenText(token), token.StartOffset);
                        if (offset < 1)
                            return -1;
                        token = Document.Tokens.GetTokenAtOffset(offset - 1);
                        tokenStream = Document.GetTokenStream(token);
                        break;
                    default:
                        if (token.StartOffset == 0)
                            return -1;
                        token = tokenStream.ReadReverse();
                        break;
                }
            }
            return position;
        }

        private void InfoTipsBoldParameterAt(int position)
        {
            StringCollection boldedInfoTips = new StringCollection();
            bool[] result = new bool[IntelliPrompt.ParameterInfo.Info.Count];
            int i = 0;
            foreach (string s in IntelliPrompt.ParameterInfo.Info)
            {
                boldedInfoTips.Add(this.BoldParameterAt(s, position, out result[i++]));
            }

            // to avoid have more OverLoad member info than the actual information tips, 
            // which make ParameterInfo.SelectedIndex out of boundary
            IntelliPrompt.ParameterInfo.Info.Clear();

            foreach (string s in boldedInfoTips)
            {
                IntelliPrompt.ParameterInfo.Info.Add(s);
            }

            // If the shown overload cannot take an argument at this position, the first overload
            // that can is selected instead. If none can, the selection stays as it was. The bounds
            // test keeps the result lookup inside the array.
            if (((IntelliPrompt.ParameterInfo.SelectedIndex < result.Length)
                && !result[IntelliPrompt.ParameterInfo.SelectedIndex] )) 
            {
                // For example, form 0 to 1. 0 is not valid, so need to find a valid info item.
                // And for a method with more than on paramenter, it probably finds a method needs 
                // more parms. So it must be available for 'for' statement finds it.
                for (i = 0; i < result.Length; i++)
                {
                    if (result[i])
                    {
                        IntelliPrompt.ParameterInfo.SelectedIndex = i;
                        break;
                    }
                }
            }
            
        }

        //Return -1 if not found.
        private int FindForwardMatchingBracket(string bracket, int offset)
        {
            // Despite the name, this scans backwards from the token before offset for the
            // unmatched opening bracket. The count starts at 1 for the closing bracket being
            // matched. It returns the opening bracket's start offset, or -1 when offset 0 is
            // reached without a match.
            int unMtachedBrackets = 1;

            string bracketBackward;
            if (")" == bracket)
                bracketBackward = "(";
            else // "]" == bracket
                bracketBackward = "[";

            IToken token = Document.Tokens.GetTokenAtOffset(offset - 1);
            TokenStream tokenStream = Document.GetTokenStream(token);

            while (unMtachedBrackets != 0)
            {
                string text = Document.GetTokenText(token);
                if (text == bracketBackward)
                    unMtachedBrackets--;
                else if (text == bracket)
                    unMtachedBrackets++;
                else if (token.StartOffset == 0)
                    return -1;
                if (unMtachedBrackets != 0)
                    token = tokenStream.ReadReverse();
            }
            // A match at offset 0 returns 0. Callers test for "< 1" and so treat that the same as
            // not found.
            return token.StartOffset;
        }

        private bool IsTokenCommentOrString(IToken token)
        {
            // Character literals are treated as strings, so no completion is offered inside them
            // either.
            string key = token.LexicalState.DefaultTokenKey;
            // we ignore the CharacterDefaultToken because it belongs to String
            if (key == "CharacterDefaultToken" || key == "StringDefaultToken")
                return true;
            if (key == "CommentDefaultToken" && token.Key != "EndOfDocumentToken")
                return true;
            // At the end of the document the lexical state can still be the comment state. That is
            // only really inside a comment if the previous token is not the line terminator that
            // closes a line comment.
            if (key == "CommentDefaultToken" && token.Key == "EndOfDocumentToken")
            {
                if (token.StartOffset == 0)
                    return false;
                if (Document.Tokens.GetTokenAtOffset(token.StartOffset - 1).Key != "CommentLineTerminatorToken")
                    return true;            	
            }
            return false;
        }


        private IToken SkipSpaceAndLineTerminatorTokenForward(IToken from)
        {
            // Despite the name, this moves backwards past whitespace, line terminators and the
            // document-end token. It stops at offset 0, so the token it returns can still be
            // whitespace.
            IToken token = Document.Tokens.GetTokenAtOffset(from.StartOffset);
            while (token.IsWhitespace || token.IsDocumentEnd || token.Key == "LineTerminatorToken")
            {
                if (token.StartOffset == 0)
                    break;
                TokenStream tokenStream = Document.GetTokenStream(token);
                token = tokenStream.ReadReverse();
            }
            return token;
        }

        private bool IsFormulaIntellisenseEnabled()
        {
            // IntelliSense needs both the host setting and an editable document.
            if (VeerunNativeMethods.isFormulaIntellisenseEnabled() && !this.ReadOnly)
                return true;
            else
                return false;
        }

        public void UpdateVEEModel()
        {
            // A read-only box never writes to the model.
            if (this.ReadOnly)
                return;
            try{
                // Update VEE object model.
                VeerunNativeMethods.veeViewsMakeModelZEA(m_viewId);

                // Reset the text from the multi-line edit box.
                DocumentLineCollection lines = this.Document.Lines; 
                int lineCount = lines.Count;

                for (int i = 0; i < lineCount; i++)
                {
                    // Every line is sent again, changed or not.
                    VeerunNativeMethods.veeViewsSetStrDotNet(m_viewId, lines[i].Text, i);
                }

                //if multi-line edit box and string has changed, call doFullAccept.
                VeerunNativeMethods.veeViewsDoFullAcceptDotNet(m_viewId);
            }
            catch (Exception)
            {
            }
        }

        public void Undo()
        {
            this.Document.UndoRedo.Undo();
        }

        public void Redo()
        {
            this.Document.UndoRedo.Redo();
        }
    }

}
