using System;
using System.Globalization;

namespace Zenrobex.Console
{
    /// <summary>
    /// A console command that takes typed arguments. Types lists the handler's parameter types in
    /// order; each typed word is converted to its type (enums by name, numbers in the invariant
    /// culture) and the handler runs only when the count matches and every word converts.
    /// </summary>
    public abstract class ParamCommandBase
    {
        private readonly Delegate m_onParamCommand;

        protected ParamCommandBase(Delegate onParamCommand)
        {
            m_onParamCommand = onParamCommand;
        }

        protected abstract Type[] Types { get; }

        public void Execute(string[] words, int index)
        {
            Type[] types = Types;
            if (words.Length - index != types.Length)
            {
                UnityEngine.Debug.LogWarning(string.Format("Expected {0} argument(s), got {1}", types.Length, words.Length - index));
                return;
            }

            object[] values = new object[types.Length];
            try
            {
                for (int i = 0; i < types.Length; i++)
                {
                    string word = words[index + i];
                    values[i] = types[i].IsEnum
                        ? Enum.Parse(types[i], word, true)
                        : Convert.ChangeType(word, types[i], CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("Bad argument: " + e.Message);
                return;
            }

            m_onParamCommand.DynamicInvoke(values);
        }
    }
}
