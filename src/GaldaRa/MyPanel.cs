/*
 * A Panel subclass that adds no members of its own.
 */
using System.Windows.Forms;

namespace GaldaRa
{
    public class MyPanel : Panel
    {
    }
}
