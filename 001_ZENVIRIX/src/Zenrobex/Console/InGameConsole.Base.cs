/*
 * Abstract on-screen console that collects messages from UnityLogger and, while open, draws a
 * command field above the log, newest entry first. Backquote or Menu opens and closes it, Enter
 * splits the typed line on spaces and hands it to a root Command tree, Tab asks that tree to
 * complete the line, and Up Arrow recalls the last command. Subclasses register commands through
 * AddCommand and AddParamCommand; Start registers "clear" and subscribes to the log, so an
 * override that skips base.Start loses both.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Zenrobex.InternalDebug;

namespace Zenrobex.Console
{
    public abstract class InGameConsole : MonoBehaviour
    {
        public struct LogMessage
        {
            public string Log;
            public string TraceLog;
            public LogType Type;
            public DateTime date;

            public LogMessage(string log, string traceLog, LogType type)
            {
                Log = log;
                // A stack trace is kept only for types other than Log and Warning.
                if (type != LogType.Log && type != LogType.Warning)
                {
                    TraceLog = traceLog;
                }
                else
                {
                    TraceLog = null;
                }

                Type = type;
                date = DateTime.Now;
            }

            public override string ToString()
            {
                string text = Log;
                if (TraceLog != null)
                {
                    text += "\n" + TraceLog;
                }
                return text;
            }

            public string ToStringDetail()
            {
                // Gives the type in brackets, then the date, a dash and the message, with the
                // trace on the next line.
                return string.Format("[{0}] {1} - {2}\n{3}", Type.ToString(), date, Log, TraceLog);
            }
        }       

        private static readonly int textfieldHeight = 25;
        private const string CONSOLE_INPUT = "ConsoleInput";

        private List<LogMessage> msgs = new List<LogMessage>();
        private bool lastFocus = false;
        private bool hasFocus = false;
        private string strCommand = string.Empty;
        private string lastStrCommand = string.Empty;
        private Command root = new Command(null);
        /// <summary>
        /// Sizes come from Screen when the component is created and are not recomputed later.
        /// </summary>
        private Rect TxtFieldRect = new Rect(0f, 0f, Screen.width, textfieldHeight);
        private Rect ScrollRect = new Rect(0f, 30f, Screen.width, Screen.height - textfieldHeight*2);
        private Vector2 mScrollPosition = new Vector2(0f, 0f);
        private char[] seperators = new char[] {' '}; 

        protected virtual void Start()
        {
            UnityLogger.LogMessageReceived += HandleLogMessage;

            AddCommand("clear", Clear);
		}    

        private void Clear()
        {
            msgs.Clear();
        }

        void HandleLogMessage(string log, string stackTrace, LogType logType)
        {
            // Exceptions are reported to GameManager before being listed.
            if (logType == LogType.Exception)
            {
                GameManager.Instance.OnUnhandledException(log, stackTrace);
            }

            // stackTrace is not passed on: the empty string gives error entries an empty TraceLog,
            // so their ToString ends in a newline.
            LogMessage newMsg = new LogMessage(log, string.Empty, logType);
            msgs.Add(newMsg);
            // Once the 100th entry is added the oldest is dropped, so at most 99 remain after each
            // call.
            if (msgs.Count >= 100)
            {
                msgs.RemoveAt(0);
            }
        }

        private void OnDestroy()
        {
            UnityLogger.LogMessageReceived -= HandleLogMessage;
            if (msgs != null)
            {
                msgs.Clear();
            }
        }

		void OnGUI()
		{
			if(Event.current.type == EventType.KeyDown)
			{
					switch (Event.current.keyCode)
					{
						case KeyCode.BackQuote:
						case KeyCode.Menu:
						// Toggling also empties the field, and the lone "`" check below removes a
						// backquote the field itself may receive.
						ToggleFocus();
						strCommand = string.Empty;
						return;
                    case KeyCode.Tab:
                    {
                        AutomationCommand();
                        // After completion, the caret and selection of the focused text editor are
                        // placed at strCommand.Length + 1, past the rewritten text.
                        var editor = (TextEditor)GUIUtility.GetStateObject(typeof(TextEditor), GUIUtility.keyboardControl);
                        if (editor != null)
                        {
                            editor.cursorIndex = strCommand.Length + 1;
                            editor.selectIndex = strCommand.Length + 1;
                        }
                        return;
                    }
						case KeyCode.Return:
						RunCommand();
                        // Enter and Up Arrow fall through to drawing in the same pass, unlike the
                        // toggle and Tab cases, which return early.
                        break;                    

					case KeyCode.UpArrow:
						strCommand = lastStrCommand;
						break;
					}
			}
			else if (lastFocus)
			{
				// While open, focus is pulled back to the input whenever another control has it.
				if (GUI.GetNameOfFocusedControl() != CONSOLE_INPUT)
				{
					Focus();
				}
			}

            if (hasFocus)
			{
				var noMarginStyle = new GUIStyle(GUI.skin.label);
				noMarginStyle.margin = new RectOffset(0, 0, 0, 0);
				noMarginStyle.padding = new RectOffset(0, 0, 0, 0);
                GUILayout.BeginArea(TxtFieldRect);
                    GUILayout.FlexibleSpace();
                    GUI.SetNextControlName(CONSOLE_INPUT);
                    strCommand = GUILayout.TextField(strCommand);
                    if(strCommand=="`")
                            strCommand = string.Empty;
	            GUILayout.EndArea();

                GUILayout.BeginArea(ScrollRect);
                    mScrollPosition = GUILayout.BeginScrollView(mScrollPosition, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height - textfieldHeight));
                    // Iterates backwards so the newest message is drawn at the top.
                    for (int i = msgs.Count - 1; i >= 0; i--)
                    {
                        switch (msgs[i].Type)
                        {
                            case LogType.Warning:
                                GUI.contentColor = Color.yellow;
                                break;
                            case LogType.Error:
                                GUI.contentColor = Color.red;
                                break;
                            case LogType.Exception:
                                GUI.contentColor = Color.magenta;
                                break;
                            case LogType.Assert:
                                GUI.contentColor = Color.blue;
                                break;

                            default:
                                GUI.contentColor = Color.white;
                                break;
                        }
                        GUILayout.Label(msgs[i].ToString(), noMarginStyle);
                    }
                    GUILayout.EndScrollView();
                GUILayout.EndArea();
			}

			// Focus is moved only on the pass where hasFocus changed, then lastFocus records the
			// new state.
			if (hasFocus != lastFocus)
			{
				if (hasFocus == true)
				{
					Focus();
				}
				else
				{
					Unfocus();
				}
				lastFocus = hasFocus;
			}
        }

        protected void ToggleFocus()
        {
            hasFocus = !hasFocus;
        }

        private void Focus()
        {
            GUI.FocusControl(CONSOLE_INPUT);
        }

        private void Unfocus()
        {
            GUI.FocusControl(string.Empty);
        }

        public string StripMark(string val)
        {
            // Doubles every bracket, e.g. "[a]" becomes "[[a]]".
            return val.Replace("[", "[[").Replace("]", "]]");
        }

        public void RunCommand()
        {
            if (strCommand.Length == 0)
                return;

            // Empty entries are dropped, so "give  item 3" yields give, item, 3; the tree is
            // walked from depth 0.
            string[] cmd = strCommand.Split(seperators, StringSplitOptions.RemoveEmptyEntries);

            root.RunCommand(cmd, 0);

            // Kept for Up Arrow recall; only non-empty commands get here.
            lastStrCommand = strCommand;
            strCommand = string.Empty;
        }

        public void AutomationCommand()
        {
            string[] cmd = strCommand.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
            // strCommand is passed by ref so the Command tree can replace it with the completed
            // text.
            root.AutomationCommand(cmd, 0, ref strCommand);
        }

        public Command AddCommand(string command)
        {
            // Registers the word under the root with no action.
            return root.AddCommand(command, null);
        }

        public Command AddCommand(string command, Action onCommand)
        {
            return root.AddCommand(command, onCommand);
        }

        public Command AddParamCommand(string command, ParamCommandBase paramCommand)
        {
            return root.AddParamCommand(command, paramCommand);
        }
    }   
}
