/*
 * Base form whose Save does nothing unless a subclass overrides it.
 */
using System.Windows.Forms;

namespace MiniMIPS
{
    public class MIPSForm : Form
    {
        public virtual void Save(string filename)
        {
        }
    }
}
