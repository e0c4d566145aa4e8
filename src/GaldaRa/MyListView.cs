/*
 * Adds nothing to ListView; the status and upgrade lists use it.
 */
using System.Windows.Forms;

namespace GaldaRa
{
    public class MyListView : ListView
    {
    }
}
