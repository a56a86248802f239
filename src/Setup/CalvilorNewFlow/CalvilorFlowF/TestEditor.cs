/*
 * A UI type editor that makes the property grid show a drop-down button for the property. Beyond
 * choosing that style it adds no behaviour, because EditValue hands the call straight to the base
 * UITypeEditor. Any drop-down content or value change therefore comes from the base
 * implementation.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.PropertyGridInternal;
using System.ComponentModel;

namespace Soldevan.StickWriter.Setup.CalvilorNewFlow.CalvilorFlowF
{
    public class TestEditor : UITypeEditor
    {
        public TestEditor()
            : base()
        {
        }

        /// <summary>
        /// ドロップダウンを利用するか。
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown is applied whatever the context, so every property using this editor gets
            // the arrow button.
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// プロパティグリッドビューが値を変更できるエディタを使用して、値を編集する機能を備えているかどうかを示す値を返します。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {

            return base.EditValue(context, provider, value);
        }

    }
}
