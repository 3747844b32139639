using System.Collections.Generic;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// A named value that DataLib binds as the command parameter @Name
    /// </summary>
    public class DBParameter
    {
        private string name = "";
        private object value = null;

        public DBParameter(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get { return this.name; }
        }

        public object Value
        {
            set { this.value = value; }
            get { return this.value; }
        }
    }

    /// <summary>
    /// The parameters of one call
    /// </summary>
    public class DBParameters : List<DBParameter>
    {
        /// <summary>
        /// Returns the parameter of that name, or null when there is none
        /// </summary>
        public DBParameter Item(string name)
        {
            return this.Find(parameter => parameter.Name == name);
        }
    }
}
