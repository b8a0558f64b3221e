using System;
using System.Collections.Generic;
using Zenrobex.Console;

namespace Zenrobex.InternalDebug
{
    /// <summary>
    /// A node of the console's command tree. Each typed word selects a child by name (case does
    /// not matter); the words left when no child matches are the arguments of the node's parameter
    /// command. A name given with spaces, such as "replay save", adds the whole path.
    /// </summary>
    public class Command
    {
        private readonly string m_name;
        private Action m_onCommand;
        private ParamCommandBase m_paramCommand;
        private readonly List<Command> m_children = new List<Command>();

        public Command(string name)
        {
            m_name = name;
        }

        public string Name
        {
            get { return m_name; }
        }

        public Command AddCommand(string command, Action onCommand)
        {
            Command node = GetOrAddPath(command);
            node.m_onCommand = onCommand;
            return node;
        }

        public Command AddParamCommand(string command, ParamCommandBase paramCommand)
        {
            Command node = GetOrAddPath(command);
            node.m_paramCommand = paramCommand;
            return node;
        }

        public void RunCommand(string[] cmd, int index)
        {
            if (index < cmd.Length)
            {
                Command child = FindChild(cmd[index]);
                if (child != null)
                {
                    child.RunCommand(cmd, index + 1);
                    return;
                }
            }

            if (m_paramCommand != null)
            {
                m_paramCommand.Execute(cmd, index);
            }
            else if (index == cmd.Length && m_onCommand != null)
            {
                m_onCommand();
            }
            else
            {
                UnityEngine.Debug.LogWarning("Unknown command: " + string.Join(" ", cmd));
            }
        }

        /// <summary>
        /// Completes the word at the end of the line when exactly one child name starts with it.
        /// The line is rewritten from the words before it, so extra spaces are dropped.
        /// </summary>
        public void AutomationCommand(string[] cmd, int index, ref string strCommand)
        {
            if (index >= cmd.Length)
                return;

            Command exact = FindChild(cmd[index]);
            if (exact != null && index + 1 < cmd.Length)
            {
                exact.AutomationCommand(cmd, index + 1, ref strCommand);
                return;
            }

            if (index + 1 != cmd.Length)
                return;

            Command found = null;
            foreach (Command child in m_children)
            {
                if (child.m_name.StartsWith(cmd[index], StringComparison.OrdinalIgnoreCase))
                {
                    if (found != null)
                        return;
                    found = child;
                }
            }

            if (found != null)
            {
                string[] words = (string[])cmd.Clone();
                words[index] = found.m_name;
                strCommand = string.Join(" ", words) + " ";
            }
        }

        private Command FindChild(string name)
        {
            foreach (Command child in m_children)
            {
                if (string.Equals(child.m_name, name, StringComparison.OrdinalIgnoreCase))
                    return child;
            }
            return null;
        }

        private Command GetOrAddPath(string command)
        {
            Command node = this;
            foreach (string word in command.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Command child = node.FindChild(word);
                if (child == null)
                {
                    child = new Command(word);
                    node.m_children.Add(child);
                }
                node = child;
            }
            return node;
        }
    }
}
