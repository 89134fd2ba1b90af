using System.Drawing.Drawing2D;

namespace IIS7;

public partial class FWin : System.Windows.Forms.Form
{
}
