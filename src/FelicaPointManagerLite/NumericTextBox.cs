/*
 * Text box that drops every typed character except ASCII digits, control characters and, when
 * AllowSpace is set, a space.
 */
namespace FelicaPointManagerLite
{
    using System.Windows.Forms;

    /// <summary>
    /// 数字だけを入力できるテキストボックスクラスです。
    /// </summary>
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// スペースの入力を許可するかどうかを取得または設定します。
        /// </summary>
        public bool AllowSpace { get; set; }

        /// <summary>
        /// キーが押された時発生するイベントです。
        /// 数字、制御キー（BackSpaceなど）、許可されたスペース以外は入力させません。
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // The range test accepts only '0' to '9', so full-width digits are refused. Control
            // characters such as Backspace ('\b') pass. Setting Handled stops the character from
            // reaching the text.
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9')
                && !char.IsControl(e.KeyChar)
                && !(this.AllowSpace && e.KeyChar == ' '))
            {
                e.Handled = true;
            }
        }
    }
}
