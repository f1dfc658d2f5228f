// Stand-in for ReflectionStudio.Core: the base of the documents that the report shell hosts.
using System.Collections.Generic;
using System.Windows.Controls;

namespace ReflectionStudio.Components.UserControls
{
    public class DocumentBase : UserControl
    {
        /// <summary>
        /// The shell hands the document its parameters here.
        /// </summary>
        public virtual void SetUp(Dictionary<string, object> dicParamater)
        {
        }
    }
}
