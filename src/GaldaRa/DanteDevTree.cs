/*
 * Hosts one DanteDevGroup child control per Dante device and lays the groups out top to bottom on
 * the receive side or left to right on the transmit side, as chosen by the constructor flag.
 * AddDev builds a group from the channel count and names read from the native library and splits
 * its channels into fixed-size groups, but it leaves the group at (2,2); FlushDevPos later
 * positions every group and reports the total extent to the owning DanteRouteForm for scrolling.
 * Most other methods either pass a change to every group or to the group matching a device ID, or
 * forward focus, scroll and form events up to the route form. m_NodeArray and Controls hold the
 * same groups, and AddDev and DelDev keep the two in step.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace GaldaRa
{
    public class DanteDevTree : UserControl       // 水平排列 (rx)
    {   
        /// <summary>
        /// Starting thickness, in pixels, of a new group across the stacking direction: its height
        /// on the receive side, its width on the transmit side.
        /// </summary>
        public const int nItemHi = 16;
        /// <summary>
        /// Default grouping flag copied into each group that AddDev creates; SetChGroup updates it
        /// along with the existing groups.
        /// </summary>
        private Boolean m_bChGroup = false; public Boolean bChGroup { get => m_bChGroup; set => m_bChGroup = value; }

        /// <summary>
        /// true for the receive side, false for the transmit side; it selects the layout direction,
        /// the native tx argument (0 or 1) and which events are handled or forwarded.
        /// </summary>
        private Boolean bDanteRcv = true;
        /// <summary>
        /// Every DanteDevGroup in insertion order, which is also the layout order FlushDevPos uses.
        /// </summary>
        private ArrayList m_NodeArray = null;
        /// <summary>
        /// May be null; every call up to the route form is guarded by a null check.
        /// </summary>
        private DanteRouteForm pRouteForm = null;
        private System.ComponentModel.IContainer components = null;
      
        /// <summary>
        /// AddDev passes tx as 0 for receive channels and 1 for transmit channels.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDevRtxNum(uint nID, int tx);

        /// <summary>
        /// Fills pBuf with the name of channel ch; callers treat a return of 0 or less as no name.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDevRtxName(uint nID, int tx, int ch, [MarshalAs(UnmanagedType.LPStr)]StringBuilder  pBuf, int nBufLen);

        /// <summary>
        /// GetChNoFromName uses this as a second name to match for transmit channel ch.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDevTxOriginName(uint nID, int ch, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, int nBufLen);

        public DanteDevTree(DanteRouteForm ptr,Boolean bRcv)
        {
            InitializeComponent();
            pRouteForm = ptr;
            bDanteRcv = bRcv;

            this.DoubleBuffered = true;
            // Replaces the DimGray set in InitializeComponent.
            this.BackColor = Color.FromArgb(65, 65, 65);        // 用窗口做背景色

            m_NodeArray = new ArrayList();
            m_NodeArray.Clear();
        }

        /// <summary>
        /// Places groups in m_NodeArray order with a 1-pixel gap. On the receive side they sit at
        /// x=2 with growing y, so groups of heights 16, 16 and 40 land at y=0, 17 and 34 for a
        /// total of 75. On the transmit side they sit at y=2 with growing x. The running total is
        /// the full extent sent to the route form.
        /// </summary>
        public void FlushDevPos()
        {
            int i, x = 0;

            for (i = 0; i < m_NodeArray.Count; i++)
            {
                DanteDevGroup p = (DanteDevGroup)m_NodeArray[i];
                if (bDanteRcv)
                {
                    p.Location = new Point(2, x);       // 相对于parent
                    x += (p.Size.Height + 1);
                    // Keeps the forms attached to this group aligned with its new vertical
                    // position.
                    p.MoveDevFormY(p.Location.Y);
                }
                else     // 右对齐，从左向右排列
                {
                    p.Location = new Point(x, 2);       // 相对于parent
                    x += (p.Size.Width + 1);    
                    // Tells the route form where this transmit device now sits and how far it is
                    // extended, so receive-side forms can line up under it.
                    if(pRouteForm!=null && !bDanteRcv)   pRouteForm.MoveDevFormX(p.Name,p.Location.X, p.GetDevGroupExtend());
                }
            }
            if (pRouteForm != null) pRouteForm.OnTreeSizeChanged(bDanteRcv, x);    // 获得全部宽度, 用于控制滚动
        }

        public void UpdateChSrcStatus()
        {
            foreach (DanteDevGroup node in m_NodeArray)
            {
                node.UpdateChSrcStatus();
            }
        }

        // 增加/删除设备元素
        public Boolean AddDev(UInt32 nID)
        {
            // The new group spans the control in the direction that is not stacked. Its final
            // position comes only from a later FlushDevPos, which AddDev does not call.
            DanteDevGroup pDev = new DanteDevGroup(nID,this);
            pDev.Location = new Point(2, 2);

            if (bDanteRcv) 
                pDev.Size = new Size(this.Size.Width, nItemHi);
            else
                pDev.Size = new Size(nItemHi, this.Size.Height);

            pDev.bDanteRcv = this.bDanteRcv; 
            pDev.bChGroup = this.bChGroup;
            pDev.bExtended = false; 
  
            // The group is added to both Controls and m_NodeArray so that DelDev can remove it
            // from both.
            this.Controls.Add(pDev);
            m_NodeArray.Add(pDev);

            int nChannelNum, i, nNum, nCh;
      
            int nTx = bDanteRcv ? 0: 1;
            StringBuilder sb = new StringBuilder(256);
            nChannelNum = GetDanteDevRtxNum(nID, nTx);

            for(i=0;i<nChannelNum;i++)
            {
                // Clearing each pass stops a failed call from reusing the previous name; 250 stays
                // below the 256-character capacity.
                sb.Clear();
                GetDanteDevRtxName(nID, nTx, i, sb, 250);
                pDev.AddChannel(i, sb.ToString());
            }

            // Recounts from the group rather than the native count. GetChGroupMod gives the number
            // of channels per channel group.
            nChannelNum = pDev.GetChannelNum();
            int nChMod = pDev.GetChGroupMod();

            if (nChannelNum > 0 && nChMod > 0)
            {
                // Rounds up so a partial last group is kept: 10 channels with a mod of 4 give 3
                // groups.
                nNum = (nChannelNum + nChMod - 1) / nChMod;
            }
            else nNum = 0;

            for(i=0;i<nNum;i++)
            {
                nCh = i * nChMod;
                int nCh2 = nCh + nChMod-1;
                // Clamps the last group: with 10 channels and mod 4, i=2 yields 8..11, which
                // becomes 8..9.
                if (nCh2 >= nChannelNum) nCh2 = nChannelNum - 1;

                pDev.AddChGroup(nCh, nCh2);
            }

            pDev.OnGroupChanged();

            return true;
        }

        /// <summary>
        /// Removes and disposes the first group with this ID, then lays the rest out again.
        /// Returning right after the removal matters, because continuing the foreach over the
        /// changed ArrayList would throw. Returns false when no group matches.
        /// </summary>
        public Boolean DelDev(UInt32 nID)
        {
            foreach (Control node in m_NodeArray)
            {
                DanteDevGroup ptr = (DanteDevGroup)node;
                if (ptr.GetDeviceID() == nID)
                {
                    this.Controls.Remove(node);
                    m_NodeArray.Remove(node);
                    node.Dispose();
                    FlushDevPos();

                    return true;
                }
            }
            return false;
        }

        public Boolean HaveDev(UInt32 nID)
        {
            foreach (Control node in m_NodeArray)
            {
                DanteDevGroup ptr = (DanteDevGroup)node;
                if (ptr.GetDeviceID() == nID) return true;
            }
            return false;
        }

        public Boolean HaveDev(string str)
        {
            foreach (Control node in m_NodeArray)
            {
                DanteDevGroup ptr = (DanteDevGroup)node;
                // Matches on the control's Name, not the device ID.
                if (ptr.Name == str) return true;
            }
            return false;
        }


        public void ListDev()
        {
            foreach (Control node in m_NodeArray)
            {
                DanteDevGroup ptr = (DanteDevGroup)node;
                Debug.WriteLine("  ->>>>Dev ID={0}, name={1}", ptr.GetDeviceID(), ptr.Name);
            }
        }

        // 一次性删除所有设备
        public void ClearAllDev()
        {
            // IDs are gathered first because DelDev removes entries from m_NodeArray, which cannot
            // change while it is being enumerated. Groups whose ID is 0 are skipped and stay in
            // place.
            ArrayList lsID = new ArrayList();
            lsID.Clear();

            foreach (DanteDevGroup node in m_NodeArray)
            {
                UInt32 nID = node.GetDeviceID();
                if (nID != 0) lsID.Add(nID);
            }
            foreach (UInt32 nID in lsID)
            {
                // On the receive side, the device's forms are removed from every group before its
                // own group goes.
                if (bDanteRcv)
                {
                    DelDevForm(nID);
                }
                DelDev(nID);
            }
            // Runs even when nothing was removed, so the route form still gets the current extent.
            FlushDevPos();
        }

        public int GetDevNum()
        {
            return m_NodeArray.Count;
        }

        public DanteDevGroup GetDevPtr(int i)
        {
            // No bounds check; i must be below GetDevNum().
            return (DanteDevGroup)m_NodeArray[i];
        }

        public void SetChGroup(bool b)
        {
            foreach (DanteDevGroup node in m_NodeArray)
            {
                node.SetChGroup(b);
            }
            // Later AddDev calls pick up the new flag too.
            bChGroup = b;
        }

        public Boolean AddDevForm(UInt32 nID,int nOutNum,int nOutMod)
        {
            // Receive side only, returning false elsewhere; each group receives the form request.
            if (!bDanteRcv) return false;
        
            foreach (DanteDevGroup node in m_NodeArray)
            {
                node.AddDevForm(nID, nOutNum, nOutMod);
            }
            return true;
        }

        public Boolean DelDevForm(UInt32 nID)
        {
            if (!bDanteRcv) return false;
      
            foreach (DanteDevGroup node in m_NodeArray)
            {
                node.DelDevForm(nID);
            }
            return true;
        }

        public void AddCtrlDevForm(DanteDevForm ptr)
        {
            if (pRouteForm != null) pRouteForm.AddCtrlDevForm(ptr);
        } 

        public void DelCtrlDevForm(DanteDevForm ptr)
        {
            if (pRouteForm != null) pRouteForm.DelCtrlDevForm(ptr);
        }

        public void MoveDevFormX(string name, int x,UInt32 nExtend)
        {
            // Receive side only; every group gets the transmit device's new x position and
            // extension.
            if (!bDanteRcv) return;

            foreach (DanteDevGroup node in m_NodeArray)     // 移动该设备对应窗体
            {
                node.MoveDevFormX(name,x,nExtend);
            }
        }

        public void FormFocusOutChanged(int nOut,String outName)
        {
            // On the receive side every group gets the focus change and the route form is told. On
            // the transmit side only the group whose Name equals outName is updated, and nothing
            // goes up.
            if (bDanteRcv)
            {
                foreach (DanteDevGroup node in m_NodeArray)
                {
                    node.SetFormFocusOut(nOut, outName);
                }
            }
            else
            {
                foreach (DanteDevGroup node in m_NodeArray)
                {
                    if(node.Name == outName) node.SetFormFocusOut(nOut,outName);
                }
            }

            if(pRouteForm!=null && bDanteRcv) pRouteForm.FormFocusOutChanged(nOut, outName);
        }

        public void FormWheelScroll()
        {
            if (pRouteForm != null) pRouteForm.FormWheelScroll();
        }

        public void RestoreScrollPos()
        {
            if (pRouteForm != null) pRouteForm.RestoreScrollPos();
        }

        public void ChFocusOutChanged(int nOut, String outName)
        {
            // Only the transmit side reports channel focus upward.
            if (pRouteForm != null && bDanteRcv==false) pRouteForm.ChFocusOutChanged(nOut, outName);
        }

        public int GetChNoFromName(UInt32 nID, String chname)
        {
            StringBuilder sb = new StringBuilder(256);
            int nChannelNum, i;
            // Always searches the device's transmit channels, checking each channel's name and
            // then its origin name. Returns the first matching index, or -1 when nothing matches
            // or the device has no channels.
            nChannelNum = GetDanteDevRtxNum(nID, 1);
            for (i=0;i<nChannelNum;i++)
            {
                GetDanteDevRtxName(nID, 1, i, sb, 250);
                if (chname == sb.ToString()) return i ;
                GetDanteDevTxOriginName(nID, i, sb, 250);
                if (chname == sb.ToString()) return i;
            }
             return -1;
        }

        // 修改设备名字
        public void ChangeDevName(String name,String newname)
        {
            foreach (DanteDevGroup node in m_NodeArray)
            {
                node.ChangeDevName(name, newname);
            }
        }

        public void DevChRouteSrcChanged(UInt32 nID)
        {
            // Names are refreshed on both sides. The route-source refresh that follows runs only
            // on the receive side and only for the first group with this ID.
            DevChNameChanged(nID);

            if (!bDanteRcv) return;
            foreach (DanteDevGroup node in m_NodeArray)
            {
                if (node.GetDeviceID() == nID)
                {
                    node.DevRouteSrcChanged();
                    break;
                }
            }
        }

        public void DevChNameChanged(UInt32 nID)
        {
            foreach (DanteDevGroup node in m_NodeArray)
            {
                if (node.GetDeviceID() == nID)
                {
                    int nChannelNum, i;
                    int nTx = bDanteRcv ? 0 : 1;

                    // The loop bound is the group's own channel count. A channel whose native call
                    // returns 0 or less keeps its current name.
                    nChannelNum = node.GetChannelNum();
                    StringBuilder sb = new StringBuilder(256);
                    for (i = 0; i < nChannelNum; i++)
                    {
                        if (GetDanteDevRtxName(nID, nTx, i, sb, 250)<=0) continue;     // 支持接收通道无名返回为1

                        node.ChangeChName(i, sb.ToString());
                    }

                    break;
                }
            }
        }

        // 修改时基本一样，主要是现在0->1变化多，先判断一次源状态变化，再改名字。20201021
        // 但是20201025现不能依赖disconn_tx/conn_tx调用ChangeChSrc，需改为依据仅源名字变化
        // 而接收头disconn_tx/conn_tx状态调用本函数即可
        public void DevChNameSrcCheck(UInt32 nID)       //909时发现不同名字会变化，仍需调源检测刷新，也有重复69ms; 
        {
            // Refreshes every group that has a channel sourced from device nID, not the group of
            // nID itself.
            foreach (DanteDevGroup node in m_NodeArray)
            {
                if (node.IsChSourceHaveDev(nID))
                {
                    node.DevRouteSrcChanged();         
                }
            }
        }

        // 20191003 检测名字是否完整，有可能还未从设备更新到名字，此时用上设备名，刷新名字
        public Boolean CheckDevChName()         
        {
            // Only empty channel names are refilled. The result is true whenever an empty name was
            // found, even if the refill returned nothing, so a caller can check again later.
            Boolean bRet = false;
            foreach (DanteDevGroup node in m_NodeArray)
            {
                int nTx = bDanteRcv ? 0 : 1;
                int nNum = node.GetChannelNum();
                uint nID = node.GetDeviceID();
                StringBuilder sb = new StringBuilder(256);

                for (int i = 0; i < nNum; i++)
                {                 
                    if (node.IsChNameEmpty(i))              //进行[名字]检测修改；(发送发接收都进行)
                    {
                        bRet = true;    //有名称空的情况。 , 需要刷新
                        sb.Clear();
                        if(GetDanteDevRtxName(nID, nTx, i, sb, 250) > 0) node.ChangeChName(i, sb.ToString());
                        Debug.WriteLine("Update dev:{0} ch={1} name to {2}!", node.Name, i, sb);
                    }
                }
            }

            return bRet;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the constructor then overrides BackColor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.DimGray;
            this.Name = "DanteDevTree";
            this.Size = new Size(385, 325);
            this.ResumeLayout(false);
        }
    }
}
