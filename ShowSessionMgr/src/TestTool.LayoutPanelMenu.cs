using System.Windows.Forms;

namespace ShowSessionMgr
{
    public partial class TestTool : System.Windows.Forms.Form
    {
        #region --------- 组件生成 -----------
        private void InitializeComponentPart8()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestTool));
            // 
            // textBox1888
            // 
            this.textBox1888.Name = "textBox1888";
            // 
            // textBox1889
            // 
            resources.ApplyResources(this.textBox1889, "textBox1889");
            this.textBox1889.Name = "textBox1889";
            // 
            // textBox1890
            // 
            resources.ApplyResources(this.textBox1890, "textBox1890");
            this.textBox1890.Name = "textBox1890";
            // 
            // textBox1851
            // 
            resources.ApplyResources(this.textBox1851, "textBox1851");
            this.textBox1851.Name = "textBox1851";
            // 
            // textBox1852
            // 
            resources.ApplyResources(this.textBox1852, "textBox1852");
            this.textBox1852.Name = "textBox1852";
            // 
            // textBox1853
            // 
            resources.ApplyResources(this.textBox1853, "textBox1853");
            this.textBox1853.Name = "textBox1853";
            // 
            // textBox1854
            // 
            resources.ApplyResources(this.textBox1854, "textBox1854");
            this.textBox1854.Name = "textBox1854";
            // 
            // textBox1855
            // 
            resources.ApplyResources(this.textBox1855, "textBox1855");
            this.textBox1855.Name = "textBox1855";
            // 
            // textBox1856
            // 
            resources.ApplyResources(this.textBox1856, "textBox1856");
            this.textBox1856.Name = "textBox1856";
            // 
            // textBox1857
            // 
            resources.ApplyResources(this.textBox1857, "textBox1857");
            this.textBox1857.Name = "textBox1857";
            // 
            // textBox1858
            // 
            resources.ApplyResources(this.textBox1858, "textBox1858");
            this.textBox1858.Name = "textBox1858";
            // 
            // textBox1859
            // 
            resources.ApplyResources(this.textBox1859, "textBox1859");
            this.textBox1859.Name = "textBox1859";
            // 
            // textBox1860
            // 
            resources.ApplyResources(this.textBox1860, "textBox1860");
            this.textBox1860.Name = "textBox1860";
            // 
            // textBox1861
            // 
            resources.ApplyResources(this.textBox1861, "textBox1861");
            this.textBox1861.Name = "textBox1861";
            // 
            // textBox1862
            // 
            resources.ApplyResources(this.textBox1862, "textBox1862");
            this.textBox1862.Name = "textBox1862";
            // 
            // textBox1863
            // 
            resources.ApplyResources(this.textBox1863, "textBox1863");
            this.textBox1863.Name = "textBox1863";
            // 
            // textBox1864
            // 
            resources.ApplyResources(this.textBox1864, "textBox1864");
            this.textBox1864.Name = "textBox1864";
            // 
            // textBox1865
            // 
            resources.ApplyResources(this.textBox1865, "textBox1865");
            this.textBox1865.Name = "textBox1865";
            // 
            // textBox1866
            // 
            resources.ApplyResources(this.textBox1866, "textBox1866");
            this.textBox1866.Name = "textBox1866";
            // 
            // textBox1867
            // 
            resources.ApplyResources(this.textBox1867, "textBox1867");
            this.textBox1867.Name = "textBox1867";
            // 
            // textBox1868
            // 
            resources.ApplyResources(this.textBox1868, "textBox1868");
            this.textBox1868.Name = "textBox1868";
            // 
            // textBox1869
            // 
            resources.ApplyResources(this.textBox1869, "textBox1869");
            this.textBox1869.Name = "textBox1869";
            // 
            // textBox1870
            // 
            resources.ApplyResources(this.textBox1870, "textBox1870");
            this.textBox1870.Name = "textBox1870";
            // 
            // textBox1831
            // 
            resources.ApplyResources(this.textBox1831, "textBox1831");
            this.textBox1831.Name = "textBox1831";
            // 
            // textBox1832
            // 
            resources.ApplyResources(this.textBox1832, "textBox1832");
            this.textBox1832.Name = "textBox1832";
            // 
            // textBox1833
            // 
            resources.ApplyResources(this.textBox1833, "textBox1833");
            this.textBox1833.Name = "textBox1833";
            // 
            // textBox1834
            // 
            resources.ApplyResources(this.textBox1834, "textBox1834");
            this.textBox1834.Name = "textBox1834";
            // 
            // textBox1835
            // 
            resources.ApplyResources(this.textBox1835, "textBox1835");
            this.textBox1835.Name = "textBox1835";
            // 
            // textBox1836
            // 
            resources.ApplyResources(this.textBox1836, "textBox1836");
            this.textBox1836.Name = "textBox1836";
            // 
            // textBox1837
            // 
            resources.ApplyResources(this.textBox1837, "textBox1837");
            this.textBox1837.Name = "textBox1837";
            // 
            // textBox1838
            // 
            resources.ApplyResources(this.textBox1838, "textBox1838");
            this.textBox1838.Name = "textBox1838";
            // 
            // textBox1839
            // 
            resources.ApplyResources(this.textBox1839, "textBox1839");
            this.textBox1839.Name = "textBox1839";
            // 
            // textBox1840
            // 
            resources.ApplyResources(this.textBox1840, "textBox1840");
            this.textBox1840.Name = "textBox1840";
            // 
            // textBox1841
            // 
            resources.ApplyResources(this.textBox1841, "textBox1841");
            this.textBox1841.Name = "textBox1841";
            // 
            // textBox1842
            // 
            resources.ApplyResources(this.textBox1842, "textBox1842");
            this.textBox1842.Name = "textBox1842";
            // 
            // textBox1843
            // 
            resources.ApplyResources(this.textBox1843, "textBox1843");
            this.textBox1843.Name = "textBox1843";
            // 
            // textBox1844
            // 
            resources.ApplyResources(this.textBox1844, "textBox1844");
            this.textBox1844.Name = "textBox1844";
            // 
            // textBox1845
            // 
            resources.ApplyResources(this.textBox1845, "textBox1845");
            this.textBox1845.Name = "textBox1845";
            // 
            // textBox1846
            // 
            resources.ApplyResources(this.textBox1846, "textBox1846");
            this.textBox1846.Name = "textBox1846";
            // 
            // textBox1847
            // 
            resources.ApplyResources(this.textBox1847, "textBox1847");
            this.textBox1847.Name = "textBox1847";
            // 
            // textBox1848
            // 
            resources.ApplyResources(this.textBox1848, "textBox1848");
            this.textBox1848.Name = "textBox1848";
            // 
            // textBox1849
            // 
            resources.ApplyResources(this.textBox1849, "textBox1849");
            this.textBox1849.Name = "textBox1849";
            // 
            // textBox1850
            // 
            resources.ApplyResources(this.textBox1850, "textBox1850");
            this.textBox1850.Name = "textBox1850";
            // 
            // textBox1811
            // 
            resources.ApplyResources(this.textBox1811, "textBox1811");
            this.textBox1811.Name = "textBox1811";
            // 
            // textBox1812
            // 
            resources.ApplyResources(this.textBox1812, "textBox1812");
            this.textBox1812.Name = "textBox1812";
            // 
            // textBox1813
            // 
            resources.ApplyResources(this.textBox1813, "textBox1813");
            this.textBox1813.Name = "textBox1813";
            // 
            // textBox1814
            // 
            resources.ApplyResources(this.textBox1814, "textBox1814");
            this.textBox1814.Name = "textBox1814";
            // 
            // textBox1815
            // 
            resources.ApplyResources(this.textBox1815, "textBox1815");
            this.textBox1815.Name = "textBox1815";
            // 
            // textBox1816
            // 
            resources.ApplyResources(this.textBox1816, "textBox1816");
            this.textBox1816.Name = "textBox1816";
            // 
            // textBox1817
            // 
            resources.ApplyResources(this.textBox1817, "textBox1817");
            this.textBox1817.Name = "textBox1817";
            // 
            // textBox1818
            // 
            resources.ApplyResources(this.textBox1818, "textBox1818");
            this.textBox1818.Name = "textBox1818";
            // 
            // textBox1819
            // 
            resources.ApplyResources(this.textBox1819, "textBox1819");
            this.textBox1819.Name = "textBox1819";
            // 
            // textBox1820
            // 
            resources.ApplyResources(this.textBox1820, "textBox1820");
            this.textBox1820.Name = "textBox1820";
            // 
            // textBox1821
            // 
            resources.ApplyResources(this.textBox1821, "textBox1821");
            this.textBox1821.Name = "textBox1821";
            // 
            // textBox1822
            // 
            resources.ApplyResources(this.textBox1822, "textBox1822");
            this.textBox1822.Name = "textBox1822";
            // 
            // textBox1823
            // 
            resources.ApplyResources(this.textBox1823, "textBox1823");
            this.textBox1823.Name = "textBox1823";
            // 
            // textBox1824
            // 
            resources.ApplyResources(this.textBox1824, "textBox1824");
            this.textBox1824.Name = "textBox1824";
            // 
            // textBox1825
            // 
            resources.ApplyResources(this.textBox1825, "textBox1825");
            this.textBox1825.Name = "textBox1825";
            // 
            // textBox1826
            // 
            resources.ApplyResources(this.textBox1826, "textBox1826");
            this.textBox1826.Name = "textBox1826";
            // 
            // textBox1827
            // 
            resources.ApplyResources(this.textBox1827, "textBox1827");
            this.textBox1827.Name = "textBox1827";
            // 
            // textBox1828
            // 
            resources.ApplyResources(this.textBox1828, "textBox1828");
            this.textBox1828.Name = "textBox1828";
            // 
            // textBox1829
            // 
            resources.ApplyResources(this.textBox1829, "textBox1829");
            this.textBox1829.Name = "textBox1829";
            // 
            // textBox1830
            // 
            resources.ApplyResources(this.textBox1830, "textBox1830");
            this.textBox1830.Name = "textBox1830";
            // 
            // textBox1791
            // 
            resources.ApplyResources(this.textBox1791, "textBox1791");
            this.textBox1791.Name = "textBox1791";
            // 
            // textBox1792
            // 
            resources.ApplyResources(this.textBox1792, "textBox1792");
            this.textBox1792.Name = "textBox1792";
            // 
            // textBox1793
            // 
            resources.ApplyResources(this.textBox1793, "textBox1793");
            this.textBox1793.Name = "textBox1793";
            // 
            // textBox1794
            // 
            resources.ApplyResources(this.textBox1794, "textBox1794");
            this.textBox1794.Name = "textBox1794";
            // 
            // textBox1795
            // 
            resources.ApplyResources(this.textBox1795, "textBox1795");
            this.textBox1795.Name = "textBox1795";
            // 
            // textBox1796
            // 
            resources.ApplyResources(this.textBox1796, "textBox1796");
            this.textBox1796.Name = "textBox1796";
            // 
            // textBox1797
            // 
            resources.ApplyResources(this.textBox1797, "textBox1797");
            this.textBox1797.Name = "textBox1797";
            // 
            // textBox1798
            // 
            resources.ApplyResources(this.textBox1798, "textBox1798");
            this.textBox1798.Name = "textBox1798";
            // 
            // textBox1799
            // 
            resources.ApplyResources(this.textBox1799, "textBox1799");
            this.textBox1799.Name = "textBox1799";
            // 
            // textBox1800
            // 
            resources.ApplyResources(this.textBox1800, "textBox1800");
            this.textBox1800.Name = "textBox1800";
            // 
            // textBox1801
            // 
            resources.ApplyResources(this.textBox1801, "textBox1801");
            this.textBox1801.Name = "textBox1801";
            // 
            // textBox1802
            // 
            resources.ApplyResources(this.textBox1802, "textBox1802");
            this.textBox1802.Name = "textBox1802";
            // 
            // textBox1803
            // 
            resources.ApplyResources(this.textBox1803, "textBox1803");
            this.textBox1803.Name = "textBox1803";
            // 
            // textBox1804
            // 
            resources.ApplyResources(this.textBox1804, "textBox1804");
            this.textBox1804.Name = "textBox1804";
            // 
            // textBox1805
            // 
            resources.ApplyResources(this.textBox1805, "textBox1805");
            this.textBox1805.Name = "textBox1805";
            // 
            // textBox1806
            // 
            resources.ApplyResources(this.textBox1806, "textBox1806");
            this.textBox1806.Name = "textBox1806";
            // 
            // textBox1807
            // 
            resources.ApplyResources(this.textBox1807, "textBox1807");
            this.textBox1807.Name = "textBox1807";
            // 
            // textBox1808
            // 
            resources.ApplyResources(this.textBox1808, "textBox1808");
            this.textBox1808.Name = "textBox1808";
            // 
            // textBox1809
            // 
            resources.ApplyResources(this.textBox1809, "textBox1809");
            this.textBox1809.Name = "textBox1809";
            // 
            // textBox1810
            // 
            resources.ApplyResources(this.textBox1810, "textBox1810");
            this.textBox1810.Name = "textBox1810";
            // 
            // textBox1771
            // 
            resources.ApplyResources(this.textBox1771, "textBox1771");
            this.textBox1771.Name = "textBox1771";
            // 
            // textBox1772
            // 
            resources.ApplyResources(this.textBox1772, "textBox1772");
            this.textBox1772.Name = "textBox1772";
            // 
            // textBox1773
            // 
            resources.ApplyResources(this.textBox1773, "textBox1773");
            this.textBox1773.Name = "textBox1773";
            // 
            // textBox1774
            // 
            resources.ApplyResources(this.textBox1774, "textBox1774");
            this.textBox1774.Name = "textBox1774";
            // 
            // textBox1775
            // 
            resources.ApplyResources(this.textBox1775, "textBox1775");
            this.textBox1775.Name = "textBox1775";
            // 
            // textBox1776
            // 
            resources.ApplyResources(this.textBox1776, "textBox1776");
            this.textBox1776.Name = "textBox1776";
            // 
            // textBox1777
            // 
            resources.ApplyResources(this.textBox1777, "textBox1777");
            this.textBox1777.Name = "textBox1777";
            // 
            // textBox1778
            // 
            resources.ApplyResources(this.textBox1778, "textBox1778");
            this.textBox1778.Name = "textBox1778";
            // 
            // textBox1779
            // 
            resources.ApplyResources(this.textBox1779, "textBox1779");
            this.textBox1779.Name = "textBox1779";
            // 
            // textBox1780
            // 
            resources.ApplyResources(this.textBox1780, "textBox1780");
            this.textBox1780.Name = "textBox1780";
            // 
            // textBox1781
            // 
            resources.ApplyResources(this.textBox1781, "textBox1781");
            this.textBox1781.Name = "textBox1781";
            // 
            // textBox1782
            // 
            resources.ApplyResources(this.textBox1782, "textBox1782");
            this.textBox1782.Name = "textBox1782";
            // 
            // textBox1783
            // 
            resources.ApplyResources(this.textBox1783, "textBox1783");
            this.textBox1783.Name = "textBox1783";
            // 
            // textBox1784
            // 
            resources.ApplyResources(this.textBox1784, "textBox1784");
            this.textBox1784.Name = "textBox1784";
            // 
            // textBox1785
            // 
            resources.ApplyResources(this.textBox1785, "textBox1785");
            this.textBox1785.Name = "textBox1785";
            // 
            // textBox1786
            // 
            resources.ApplyResources(this.textBox1786, "textBox1786");
            this.textBox1786.Name = "textBox1786";
            // 
            // textBox1787
            // 
            resources.ApplyResources(this.textBox1787, "textBox1787");
            this.textBox1787.Name = "textBox1787";
            // 
            // textBox1788
            // 
            resources.ApplyResources(this.textBox1788, "textBox1788");
            this.textBox1788.Name = "textBox1788";
            // 
            // textBox1789
            // 
            resources.ApplyResources(this.textBox1789, "textBox1789");
            this.textBox1789.Name = "textBox1789";
            // 
            // textBox1790
            // 
            resources.ApplyResources(this.textBox1790, "textBox1790");
            this.textBox1790.Name = "textBox1790";
            // 
            // textBox1751
            // 
            resources.ApplyResources(this.textBox1751, "textBox1751");
            this.textBox1751.Name = "textBox1751";
            // 
            // textBox1752
            // 
            resources.ApplyResources(this.textBox1752, "textBox1752");
            this.textBox1752.Name = "textBox1752";
            // 
            // textBox1753
            // 
            resources.ApplyResources(this.textBox1753, "textBox1753");
            this.textBox1753.Name = "textBox1753";
            // 
            // textBox1754
            // 
            resources.ApplyResources(this.textBox1754, "textBox1754");
            this.textBox1754.Name = "textBox1754";
            // 
            // textBox1755
            // 
            resources.ApplyResources(this.textBox1755, "textBox1755");
            this.textBox1755.Name = "textBox1755";
            // 
            // textBox1756
            // 
            resources.ApplyResources(this.textBox1756, "textBox1756");
            this.textBox1756.Name = "textBox1756";
            // 
            // textBox1757
            // 
            resources.ApplyResources(this.textBox1757, "textBox1757");
            this.textBox1757.Name = "textBox1757";
            // 
            // textBox1758
            // 
            resources.ApplyResources(this.textBox1758, "textBox1758");
            this.textBox1758.Name = "textBox1758";
            // 
            // textBox1759
            // 
            resources.ApplyResources(this.textBox1759, "textBox1759");
            this.textBox1759.Name = "textBox1759";
            // 
            // textBox1760
            // 
            resources.ApplyResources(this.textBox1760, "textBox1760");
            this.textBox1760.Name = "textBox1760";
            // 
            // textBox1761
            // 
            resources.ApplyResources(this.textBox1761, "textBox1761");
            this.textBox1761.Name = "textBox1761";
            // 
            // textBox1762
            // 
            resources.ApplyResources(this.textBox1762, "textBox1762");
            this.textBox1762.Name = "textBox1762";
            // 
            // textBox1763
            // 
            resources.ApplyResources(this.textBox1763, "textBox1763");
            this.textBox1763.Name = "textBox1763";
            // 
            // textBox1764
            // 
            resources.ApplyResources(this.textBox1764, "textBox1764");
            this.textBox1764.Name = "textBox1764";
            // 
            // textBox1765
            // 
            resources.ApplyResources(this.textBox1765, "textBox1765");
            this.textBox1765.Name = "textBox1765";
            // 
            // textBox1766
            // 
            resources.ApplyResources(this.textBox1766, "textBox1766");
            this.textBox1766.Name = "textBox1766";
            // 
            // textBox1767
            // 
            resources.ApplyResources(this.textBox1767, "textBox1767");
            this.textBox1767.Name = "textBox1767";
            // 
            // textBox1768
            // 
            resources.ApplyResources(this.textBox1768, "textBox1768");
            this.textBox1768.Name = "textBox1768";
            // 
            // textBox1769
            // 
            resources.ApplyResources(this.textBox1769, "textBox1769");
            this.textBox1769.Name = "textBox1769";
            // 
            // textBox1770
            // 
            resources.ApplyResources(this.textBox1770, "textBox1770");
            this.textBox1770.Name = "textBox1770";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.buttonPrevious);
            this.panel1.Controls.Add(this.buttonNext);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startPollingToolStripMenuItem,
            this.stopPollingToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // startPollingToolStripMenuItem
            // 
            this.startPollingToolStripMenuItem.Name = "startPollingToolStripMenuItem";
            resources.ApplyResources(this.startPollingToolStripMenuItem, "startPollingToolStripMenuItem");
            this.startPollingToolStripMenuItem.Click += new System.EventHandler(this.startPollingToolStripMenuItem_Click);
            // 
            // stopPollingToolStripMenuItem
            // 
            this.stopPollingToolStripMenuItem.Name = "stopPollingToolStripMenuItem";
            resources.ApplyResources(this.stopPollingToolStripMenuItem, "stopPollingToolStripMenuItem");
            this.stopPollingToolStripMenuItem.Click += new System.EventHandler(this.stopPollingToolStripMenuItem_Click);
            // 
            // TestTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestTool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TestTool_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.tab100.ResumeLayout(false);
            this.tab100.PerformLayout();
            this.tab300.ResumeLayout(false);
            this.tab300.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
