using System.Drawing;

namespace IIS7
{
    /// <summary>
    /// 带图标的下拉项
    /// </summary>
    public class comboItem
    {
        public string Text;
        public Image Img;

        public comboItem(string text, Image img)
        {
            Text = text;
            Img = img;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
