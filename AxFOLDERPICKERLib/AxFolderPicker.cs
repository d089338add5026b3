/*
 * Hosts a COM control in Windows Forms through AxHost and forwards two properties and one method
 * to the control's dispatch interface. AttachInterfaces stores that interface in ocx, and until it
 * does, each forwarding member throws InvalidActiveXStateException. CreateSink connects an event
 * multicaster to the control's event interface, and DetachSink breaks that connection through the
 * saved cookie.
 */
namespace AxFOLDERPICKERLib
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// The CLSID here matches the string passed to the base constructor.
    /// </summary>
    [DesignTimeVisible(true), AxHost.ClsidAttribute("{0d163207-af65-46e0-956b-5a7f0416f4ee}")]
    public class AxFolderPicker : AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds, and each member below checks it before
        /// calling through.
        /// </summary>
        private FOLDERPICKERLib._DFolderPicker ocx;
        private AxFolderPickerEventMulticaster eventMulticaster;
        /// <summary>
        /// Kept so that DetachSink can disconnect the event connection made in CreateSink.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        public AxFolderPicker() : base("0d163207-af65-46e0-956b-5a7f0416f4ee")
        {
        }

        /// <summary>
        /// Not serialized by the designer, so any value is set in code at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
        public virtual string StartingPoint
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("StartingPoint", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StartingPoint;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("StartingPoint", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.StartingPoint = value;
            }
        }

        /// <summary>
        /// Hidden from the property browser and from designer serialization.
        /// </summary>
        [Browsable(false), DispId(2), ComAliasName("System.Int32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ParentWndHandle
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ParentWndHandle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ParentWndHandle;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ParentWndHandle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ParentWndHandle = value;
            }
        }

        public virtual string GetFolderPath()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetFolderPath", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetFolderPath();
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxFolderPickerEventMulticaster(this);
                // The multicaster receives events raised through the control's connection point
                // for _DFolderPickerEvents.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(FOLDERPICKERLib._DFolderPickerEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // Any exception here is caught and ignored, including one raised when CreateSink
                // never stored a cookie.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast fails, ocx stays null, so later calls throw
                // InvalidActiveXStateException.
                this.ocx = (FOLDERPICKERLib._DFolderPicker) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }
}
