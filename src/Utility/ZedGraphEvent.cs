/*
 * Static helpers for ZedGraph charts: fitting Y axes to their curves, relabelling and hiding
 * context-menu items, reading the X value under the mouse, toggling zoom and menu, and redrawing.
 * Rescaling flows from ZedGraphResetScale into AdjustYAxisScaleRange, which groups curves per left
 * and right Y axis; GetYAxisRange merges each curve's extremes from GetCurveYAxisRange, and
 * CalSuitableRange pads the span and picks a magnitude. Limits are written before AxisChange so
 * layout uses them, then the control is repainted. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using ZedGraph;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace VariableFrequencyDrive.Utility
{
    public class ZedGraphEvent
    {
        /// <summary>
        /// Mag is recalculated too (isChangedMag true), then AxisChange recomputes layout from the
        /// new limits before Invalidate schedules a repaint.
        /// </summary>
        public static void ZedGraphResetScale(ZedGraphControl zed)
        {
            AdjustYAxisScaleRange(zed.GraphPane, true);
            zed.AxisChange();
            zed.Invalidate();
        }

        /// <summary>
        /// An empty pane changes nothing, and axes with no assigned curves keep their existing
        /// scale; with isChangedMag false only Max and Min are written.
        /// </summary>
        static void AdjustYAxisScaleRange(GraphPane myPane, bool isChangedMag)
        {
            if (myPane.CurveList.Count == 0)
            {
                return;
            }

            double tMax;
            double tMin;
            int mag;

            //ZedGraph.YAxis 类型的 Y 轴列表（左侧Y轴）  
            for (int j = 0; j < myPane.YAxisList.Count; j++)
            {
                // Left-axis curves are matched by index j and a false IsY2Axis, so a right-side
                // curve with the same index is not counted here.
                List<CurveItem> curves =
                myPane.CurveList.FindAll(item => item.YAxisIndex == j && !item.IsY2Axis);
                if (curves.Count == 0)
                {
                    continue;
                }
                //获取指定Y 轴的最大最小值  
                GetYAxisRange(curves, out tMax, out tMin, out mag);
                if (isChangedMag)
                {
                    // GetYAxisRange leaves mag at -1 unless the magnitude reaches 5 or more either
                    // way; -1 becomes 0, so ordinary ranges show unscaled labels.
                    myPane.YAxisList[j].Scale.Mag = mag == -1 ? 0 : mag;
                }
                myPane.YAxisList[j].Scale.Max = tMax;
                myPane.YAxisList[j].Scale.Min = tMin;
            }

            //ZedGraph.Y2Axis 类型的Y 轴列表（右侧Y轴）  
            for (int j = 0; j < myPane.Y2AxisList.Count; j++)
            {
                List<CurveItem> curves =
                myPane.CurveList.FindAll(item => item.YAxisIndex == j && item.IsY2Axis);
                if (curves.Count == 0)
                {
                    continue;
                }
                GetYAxisRange(curves, out tMax, out tMin, out mag);
                if (isChangedMag)
                {
                    myPane.Y2AxisList[j].Scale.Mag = mag == -1 ? 0 : mag;
                }
                myPane.Y2AxisList[j].Scale.Max = tMax;
                myPane.Y2AxisList[j].Scale.Min = tMin;
            }
        }

        /// <summary>  
        /// 获取Y 轴坐标的最大与最小值  
        /// </summary>  
        /// <param name="curves"></param>  
        /// <param name="mag">输出推荐的数量级</param>  
        /// <param name="tMax">输出推荐的最大值</param>  
        /// <param name="tMin">输出推荐的最小值</param>  
        static void GetYAxisRange(List<CurveItem> curves,  
                                out double tMax, out double tMin, out int mag)
        {
            // Defaults of 0 to 1 survive only when every curve has no points; the first curve with
            // points replaces them.
            mag = -1;
            tMin = 0;
            tMax = 1;
            int count = 0;
            for (int i = 0; i < curves.Count; i++)
            {
                if (curves[i].Points.Count == 0)
                {
                    continue;
                }

                double max;
                double min;
               
                GetCurveYAxisRange(curves[i], out max, out min);

                // count++ tests before incrementing, so only the first non-empty curve seeds tMax
                // and tMin; later curves only widen them.
                if (count++ == 0)
                {
                    tMax = max;
                    tMin = min;
                }

                if (max > tMax)
                {
                    tMax = max;
                }
                if (min < tMin)
                {
                    tMin = min;
                }               
            }
            // Exact zeros are nudged to 0.1 and -0.1 so Log10 in CalSuitableRange never gets zero;
            // data 0..0 becomes -0.1..0.1 before padding.
            if (tMax == 0)
            {
                tMax = 0.1;
            }
            if (tMin == 0)
            {
                tMin = -0.1;
            }
            CalSuitableRange(ref mag, ref tMax, ref tMin);
        }

        /// <summary>
        /// Requires at least one point, since Points[0] seeds max and min; GetYAxisRange skips
        /// empty curves.
        /// </summary>
        static void GetCurveYAxisRange(CurveItem c, out double max, out double min)
        {
            max = c.Points[0].Y;
            min = c.Points[0].Y;
            for (int j = 0; j < c.Points.Count; j++)
            {
                if (c.Points[j].Y > max)
                {
                    max = c.Points[j].Y;
                }
                if (c.Points[j].Y < min)
                {
                    min = c.Points[j].Y;
                }
            }
        }

        /// <summary>  
        /// 计算一个比较合适的坐标范围 , 使坐标线整数，并将最大值与最小值范围适当放大,使曲线不紧贴上下边框  
        /// </summary>  
        /// <param name="mag">数量级</param>  
        /// <param name="max">坐标最大值</param>  
        /// <param name="min">坐标最小值，输出适合的范围</param>  
        static void CalSuitableRange(ref int mag, ref double max, ref double min)
        {
            // Example: max 10, min 2 gives median 6, magnitudes 1 and 0, t 1 so mag stays -1;
            // addRange 0.4, k 8.8, result 10.4 and 1.6, each end pushed out by 5% of the span.
            double median = (max + min) / 2;
            double magMax = Math.Floor(Math.Log10(Math.Abs(max))); //计算数量级  
            double magMin = Math.Floor(Math.Log10(Math.Abs(min)));  
            double t= Math.Max(magMax, magMin);
            // Only magnitudes of 5 or more either way set mag, e.g. max 250000 gives floor(5.39) =
            // 5.
            if (Math.Abs(t) >= 5.0)
            {
                mag = (int)t;
            }
            //适当放大  
            double addRange = 0.05 * Math.Abs(max - min);
            // When max equals min the span is zero, so a fixed 0.5 pad is used: 3..3 becomes
            // 2.5..3.5.
            if (Math.Abs(addRange) <= 0)
            {
                addRange = 0.5; //防止坐标范围过小时，addRange为0 ,此时放大坐标没有用  
            }
            double Max0 = max + addRange;
            double Min0 = min - addRange;
            double k = Max0 - Min0; //范围的大小  
            //范围适当放大  
            max = median + k / 2;
            min = median - k / 2;
        }

        /// <summary>  
        /// 右键菜单时执行的事件  
        /// </summary>  
        public static void ZedGraphMenu(ZedGraphControl sender, ContextMenuStrip menuStrip, 
            Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            // Only menuStrip is used; sender, pointer position and object state are ignored.
            ZedGraphMenuStyleTwo(menuStrip);
        }

        /// <summary>
        /// ZedGraph控件右键菜单
        /// </summary>
        /// <param name="menuStrip"></param>
        public static void ZedGraphMenuStyleTwo(ContextMenuStrip menuStrip)
        {
            // The foreach casts every item to ToolStripMenuItem, so other item kinds must not be
            // present. Hidden items get fixed text, visible ones are translated through Lang.Tr;
            // unlisted names are left as they are.
            foreach (ToolStripMenuItem menu in menuStrip.Items)
            {
                switch (menu.Name)
                {
                    case "copy":
                        menu.Visible = false;
                        menu.Text = "复制";
                        break;
                    case "page_setup":
                        menu.Visible = false;
                        menu.Text = "页面设置";
                        break;
                    case "print":
                        menu.Visible = false;
                        menu.Text = "打印";
                        break;
                    case "save_as":
                        menu.Text = Lang.Tr("另存图表");
                        break;
                    case "export":
                        menu.Visible = false;
                        menu.Text = Lang.Tr("导出数据");
                        break;
                    case "set_default":
                        menu.Text = Lang.Tr("还原至原始缩放比例");
                        break;
                    case "show_val":
                        menu.Text = Lang.Tr("显示节点数值");
                        break;
                    case "undo_all":
                        menu.Visible = false;
                        menu.Text = "还原缩放/移动";
                        break;
                    case "unzoom":
                        menu.Text = Lang.Tr("还原至上一次缩放比例");
                        break;
                    case "vertical_zoom":
                        menu.Text = Lang.Tr("纵向缩放");
                        break;
                    case "horizontal_zoom":
                        menu.Text = Lang.Tr("横向缩放");
                        break;
                    case "show_cursorval":
                        menu.Visible = false;
                        menu.Text = "显示游标数值";
                        break;
                }
            }
        }
       
        /// <summary>
        /// 捕获ZedGraph曲线坐标点
        /// </summary>
        /// <param name="zedGraph"></param>
        /// <param name="mousePt"></param>
        /// <returns></returns>
        public static double Coordinate(ZedGraphControl zedGraph, PointF mousePt)
        {                    
            // A point outside every chart rectangle returns 0.
            GraphPane pane = zedGraph.MasterPane.FindChartRect(mousePt);
            if (pane == null)
                return 0;

            double x, y;
            // Only X, rounded to three decimals, is returned; Y is discarded.
            pane.ReverseTransform(mousePt, out x, out y);
            return Math.Round(x, 3);
        }

        /// <summary>
        /// 修改ZedGraph属性
        /// </summary>
        /// <param name="z"></param>
        public static void ChangeZedGraphAttr(ZedGraphControl z,bool visible)
        {
            // One flag drives all four settings, so the menu and zooming are enabled or disabled
            // together.
            z.IsShowContextMenu = visible;//设置为false，右键菜单事件就不会发生
            z.ZoomButtons = visible ? MouseButtons.Left : MouseButtons.None; //左键缩放按钮
            z.IsEnableHZoom = visible; //启用/禁用水平方向缩放功能
            z.IsEnableVZoom = visible; //启用/禁用垂直方向缩放功能
        }

        /// <summary>
        /// 标尺变化后，刷新控件
        /// </summary>
        /// <param name="z"></param>
        public static void RefreshZed(ZedGraphControl z)
        {
            // Refresh repaints at once, unlike Invalidate in ZedGraphResetScale, after AxisChange
            // recomputes the axes.
            z.AxisChange();
            z.Refresh();
        }
    }
}
