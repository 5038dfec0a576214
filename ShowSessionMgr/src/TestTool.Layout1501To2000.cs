/*
 * Adds text boxes to tabPage5 and tabPage6 and applies each one's resource layout.
 */
using System.Windows.Forms;

namespace ShowSessionMgr
{
    public partial class TestTool : System.Windows.Forms.Form
    {
        #region 老的designcode

        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestTool));
            this.tabPage5.Controls.Add(this.textBox1565);
            this.tabPage5.Controls.Add(this.textBox1566);
            this.tabPage5.Controls.Add(this.textBox1567);
            this.tabPage5.Controls.Add(this.textBox1568);
            this.tabPage5.Controls.Add(this.textBox1569);
            this.tabPage5.Controls.Add(this.textBox1570);
            this.tabPage5.Controls.Add(this.textBox1571);
            this.tabPage5.Controls.Add(this.textBox1572);
            this.tabPage5.Controls.Add(this.textBox1573);
            this.tabPage5.Controls.Add(this.textBox1574);
            this.tabPage5.Controls.Add(this.textBox1575);
            this.tabPage5.Controls.Add(this.textBox1576);
            this.tabPage5.Controls.Add(this.textBox1577);
            this.tabPage5.Controls.Add(this.textBox1578);
            this.tabPage5.Controls.Add(this.textBox1579);
            this.tabPage5.Controls.Add(this.textBox1580);
            this.tabPage5.Controls.Add(this.textBox1541);
            this.tabPage5.Controls.Add(this.textBox1542);
            this.tabPage5.Controls.Add(this.textBox1543);
            this.tabPage5.Controls.Add(this.textBox1544);
            this.tabPage5.Controls.Add(this.textBox1545);
            this.tabPage5.Controls.Add(this.textBox1546);
            this.tabPage5.Controls.Add(this.textBox1547);
            this.tabPage5.Controls.Add(this.textBox1548);
            this.tabPage5.Controls.Add(this.textBox1549);
            this.tabPage5.Controls.Add(this.textBox1550);
            this.tabPage5.Controls.Add(this.textBox1551);
            this.tabPage5.Controls.Add(this.textBox1552);
            this.tabPage5.Controls.Add(this.textBox1553);
            this.tabPage5.Controls.Add(this.textBox1554);
            this.tabPage5.Controls.Add(this.textBox1555);
            this.tabPage5.Controls.Add(this.textBox1556);
            this.tabPage5.Controls.Add(this.textBox1557);
            this.tabPage5.Controls.Add(this.textBox1558);
            this.tabPage5.Controls.Add(this.textBox1559);
            this.tabPage5.Controls.Add(this.textBox1560);
            this.tabPage5.Controls.Add(this.textBox1521);
            this.tabPage5.Controls.Add(this.textBox1522);
            this.tabPage5.Controls.Add(this.textBox1523);
            this.tabPage5.Controls.Add(this.textBox1524);
            this.tabPage5.Controls.Add(this.textBox1525);
            this.tabPage5.Controls.Add(this.textBox1526);
            this.tabPage5.Controls.Add(this.textBox1527);
            this.tabPage5.Controls.Add(this.textBox1528);
            this.tabPage5.Controls.Add(this.textBox1529);
            this.tabPage5.Controls.Add(this.textBox1530);
            this.tabPage5.Controls.Add(this.textBox1531);
            this.tabPage5.Controls.Add(this.textBox1532);
            this.tabPage5.Controls.Add(this.textBox1533);
            this.tabPage5.Controls.Add(this.textBox1534);
            this.tabPage5.Controls.Add(this.textBox1535);
            this.tabPage5.Controls.Add(this.textBox1536);
            this.tabPage5.Controls.Add(this.textBox1537);
            this.tabPage5.Controls.Add(this.textBox1538);
            this.tabPage5.Controls.Add(this.textBox1539);
            this.tabPage5.Controls.Add(this.textBox1540);
            this.tabPage5.Controls.Add(this.textBox1501);
            this.tabPage5.Controls.Add(this.textBox1502);
            this.tabPage5.Controls.Add(this.textBox1503);
            this.tabPage5.Controls.Add(this.textBox1504);
            this.tabPage5.Controls.Add(this.textBox1505);
            this.tabPage5.Controls.Add(this.textBox1506);
            this.tabPage5.Controls.Add(this.textBox1507);
            this.tabPage5.Controls.Add(this.textBox1508);
            this.tabPage5.Controls.Add(this.textBox1509);
            this.tabPage5.Controls.Add(this.textBox1510);
            this.tabPage5.Controls.Add(this.textBox1511);
            this.tabPage5.Controls.Add(this.textBox1512);
            this.tabPage5.Controls.Add(this.textBox1513);
            this.tabPage5.Controls.Add(this.textBox1514);
            this.tabPage5.Controls.Add(this.textBox1515);
            this.tabPage5.Controls.Add(this.textBox1516);
            this.tabPage5.Controls.Add(this.textBox1517);
            this.tabPage5.Controls.Add(this.textBox1518);
            this.tabPage5.Controls.Add(this.textBox1519);
            this.tabPage5.Controls.Add(this.textBox1520);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // textBox1741
            // 
            resources.ApplyResources(this.textBox1741, "textBox1741");
            this.textBox1741.Name = "textBox1741";
            // 
            // textBox1742
            // 
            resources.ApplyResources(this.textBox1742, "textBox1742");
            this.textBox1742.Name = "textBox1742";
            // 
            // textBox1743
            // 
            resources.ApplyResources(this.textBox1743, "textBox1743");
            this.textBox1743.Name = "textBox1743";
            // 
            // textBox1744
            // 
            resources.ApplyResources(this.textBox1744, "textBox1744");
            this.textBox1744.Name = "textBox1744";
            // 
            // textBox1745
            // 
            resources.ApplyResources(this.textBox1745, "textBox1745");
            this.textBox1745.Name = "textBox1745";
            // 
            // textBox1746
            // 
            resources.ApplyResources(this.textBox1746, "textBox1746");
            this.textBox1746.Name = "textBox1746";
            // 
            // textBox1747
            // 
            resources.ApplyResources(this.textBox1747, "textBox1747");
            this.textBox1747.Name = "textBox1747";
            // 
            // textBox1748
            // 
            resources.ApplyResources(this.textBox1748, "textBox1748");
            this.textBox1748.Name = "textBox1748";
            // 
            // textBox1749
            // 
            resources.ApplyResources(this.textBox1749, "textBox1749");
            this.textBox1749.Name = "textBox1749";
            // 
            // textBox1750
            // 
            resources.ApplyResources(this.textBox1750, "textBox1750");
            this.textBox1750.Name = "textBox1750";
            // 
            // textBox1721
            // 
            resources.ApplyResources(this.textBox1721, "textBox1721");
            this.textBox1721.Name = "textBox1721";
            // 
            // textBox1722
            // 
            resources.ApplyResources(this.textBox1722, "textBox1722");
            this.textBox1722.Name = "textBox1722";
            // 
            // textBox1723
            // 
            resources.ApplyResources(this.textBox1723, "textBox1723");
            this.textBox1723.Name = "textBox1723";
            // 
            // textBox1724
            // 
            resources.ApplyResources(this.textBox1724, "textBox1724");
            this.textBox1724.Name = "textBox1724";
            // 
            // textBox1725
            // 
            resources.ApplyResources(this.textBox1725, "textBox1725");
            this.textBox1725.Name = "textBox1725";
            // 
            // textBox1726
            // 
            resources.ApplyResources(this.textBox1726, "textBox1726");
            this.textBox1726.Name = "textBox1726";
            // 
            // textBox1727
            // 
            resources.ApplyResources(this.textBox1727, "textBox1727");
            this.textBox1727.Name = "textBox1727";
            // 
            // textBox1728
            // 
            resources.ApplyResources(this.textBox1728, "textBox1728");
            this.textBox1728.Name = "textBox1728";
            // 
            // textBox1729
            // 
            resources.ApplyResources(this.textBox1729, "textBox1729");
            this.textBox1729.Name = "textBox1729";
            // 
            // textBox1730
            // 
            resources.ApplyResources(this.textBox1730, "textBox1730");
            this.textBox1730.Name = "textBox1730";
            // 
            // textBox1731
            // 
            resources.ApplyResources(this.textBox1731, "textBox1731");
            this.textBox1731.Name = "textBox1731";
            // 
            // textBox1732
            // 
            resources.ApplyResources(this.textBox1732, "textBox1732");
            this.textBox1732.Name = "textBox1732";
            // 
            // textBox1733
            // 
            resources.ApplyResources(this.textBox1733, "textBox1733");
            this.textBox1733.Name = "textBox1733";
            // 
            // textBox1734
            // 
            resources.ApplyResources(this.textBox1734, "textBox1734");
            this.textBox1734.Name = "textBox1734";
            // 
            // textBox1735
            // 
            resources.ApplyResources(this.textBox1735, "textBox1735");
            this.textBox1735.Name = "textBox1735";
            // 
            // textBox1736
            // 
            resources.ApplyResources(this.textBox1736, "textBox1736");
            this.textBox1736.Name = "textBox1736";
            // 
            // textBox1737
            // 
            resources.ApplyResources(this.textBox1737, "textBox1737");
            this.textBox1737.Name = "textBox1737";
            // 
            // textBox1738
            // 
            resources.ApplyResources(this.textBox1738, "textBox1738");
            this.textBox1738.Name = "textBox1738";
            // 
            // textBox1739
            // 
            resources.ApplyResources(this.textBox1739, "textBox1739");
            this.textBox1739.Name = "textBox1739";
            // 
            // textBox1740
            // 
            resources.ApplyResources(this.textBox1740, "textBox1740");
            this.textBox1740.Name = "textBox1740";
            // 
            // textBox1701
            // 
            resources.ApplyResources(this.textBox1701, "textBox1701");
            this.textBox1701.Name = "textBox1701";
            // 
            // textBox1702
            // 
            resources.ApplyResources(this.textBox1702, "textBox1702");
            this.textBox1702.Name = "textBox1702";
            // 
            // textBox1703
            // 
            resources.ApplyResources(this.textBox1703, "textBox1703");
            this.textBox1703.Name = "textBox1703";
            // 
            // textBox1704
            // 
            resources.ApplyResources(this.textBox1704, "textBox1704");
            this.textBox1704.Name = "textBox1704";
            // 
            // textBox1705
            // 
            resources.ApplyResources(this.textBox1705, "textBox1705");
            this.textBox1705.Name = "textBox1705";
            // 
            // textBox1706
            // 
            resources.ApplyResources(this.textBox1706, "textBox1706");
            this.textBox1706.Name = "textBox1706";
            // 
            // textBox1707
            // 
            resources.ApplyResources(this.textBox1707, "textBox1707");
            this.textBox1707.Name = "textBox1707";
            // 
            // textBox1708
            // 
            resources.ApplyResources(this.textBox1708, "textBox1708");
            this.textBox1708.Name = "textBox1708";
            // 
            // textBox1709
            // 
            resources.ApplyResources(this.textBox1709, "textBox1709");
            this.textBox1709.Name = "textBox1709";
            // 
            // textBox1710
            // 
            resources.ApplyResources(this.textBox1710, "textBox1710");
            this.textBox1710.Name = "textBox1710";
            // 
            // textBox1711
            // 
            resources.ApplyResources(this.textBox1711, "textBox1711");
            this.textBox1711.Name = "textBox1711";
            // 
            // textBox1712
            // 
            resources.ApplyResources(this.textBox1712, "textBox1712");
            this.textBox1712.Name = "textBox1712";
            // 
            // textBox1713
            // 
            resources.ApplyResources(this.textBox1713, "textBox1713");
            this.textBox1713.Name = "textBox1713";
            // 
            // textBox1714
            // 
            resources.ApplyResources(this.textBox1714, "textBox1714");
            this.textBox1714.Name = "textBox1714";
            // 
            // textBox1715
            // 
            resources.ApplyResources(this.textBox1715, "textBox1715");
            this.textBox1715.Name = "textBox1715";
            // 
            // textBox1716
            // 
            resources.ApplyResources(this.textBox1716, "textBox1716");
            this.textBox1716.Name = "textBox1716";
            // 
            // textBox1717
            // 
            resources.ApplyResources(this.textBox1717, "textBox1717");
            this.textBox1717.Name = "textBox1717";
            // 
            // textBox1718
            // 
            resources.ApplyResources(this.textBox1718, "textBox1718");
            this.textBox1718.Name = "textBox1718";
            // 
            // textBox1719
            // 
            resources.ApplyResources(this.textBox1719, "textBox1719");
            this.textBox1719.Name = "textBox1719";
            // 
            // textBox1720
            // 
            resources.ApplyResources(this.textBox1720, "textBox1720");
            this.textBox1720.Name = "textBox1720";
            // 
            // textBox1681
            // 
            resources.ApplyResources(this.textBox1681, "textBox1681");
            this.textBox1681.Name = "textBox1681";
            // 
            // textBox1682
            // 
            resources.ApplyResources(this.textBox1682, "textBox1682");
            this.textBox1682.Name = "textBox1682";
            // 
            // textBox1683
            // 
            resources.ApplyResources(this.textBox1683, "textBox1683");
            this.textBox1683.Name = "textBox1683";
            // 
            // textBox1684
            // 
            resources.ApplyResources(this.textBox1684, "textBox1684");
            this.textBox1684.Name = "textBox1684";
            // 
            // textBox1685
            // 
            resources.ApplyResources(this.textBox1685, "textBox1685");
            this.textBox1685.Name = "textBox1685";
            // 
            // textBox1686
            // 
            resources.ApplyResources(this.textBox1686, "textBox1686");
            this.textBox1686.Name = "textBox1686";
            // 
            // textBox1687
            // 
            resources.ApplyResources(this.textBox1687, "textBox1687");
            this.textBox1687.Name = "textBox1687";
            // 
            // textBox1688
            // 
            resources.ApplyResources(this.textBox1688, "textBox1688");
            this.textBox1688.Name = "textBox1688";
            // 
            // textBox1689
            // 
            resources.ApplyResources(this.textBox1689, "textBox1689");
            this.textBox1689.Name = "textBox1689";
            // 
            // textBox1690
            // 
            resources.ApplyResources(this.textBox1690, "textBox1690");
            this.textBox1690.Name = "textBox1690";
            // 
            // textBox1691
            // 
            resources.ApplyResources(this.textBox1691, "textBox1691");
            this.textBox1691.Name = "textBox1691";
            // 
            // textBox1692
            // 
            resources.ApplyResources(this.textBox1692, "textBox1692");
            this.textBox1692.Name = "textBox1692";
            // 
            // textBox1693
            // 
            resources.ApplyResources(this.textBox1693, "textBox1693");
            this.textBox1693.Name = "textBox1693";
            // 
            // textBox1694
            // 
            resources.ApplyResources(this.textBox1694, "textBox1694");
            this.textBox1694.Name = "textBox1694";
            // 
            // textBox1695
            // 
            resources.ApplyResources(this.textBox1695, "textBox1695");
            this.textBox1695.Name = "textBox1695";
            // 
            // textBox1696
            // 
            resources.ApplyResources(this.textBox1696, "textBox1696");
            this.textBox1696.Name = "textBox1696";
            // 
            // textBox1697
            // 
            resources.ApplyResources(this.textBox1697, "textBox1697");
            this.textBox1697.Name = "textBox1697";
            // 
            // textBox1698
            // 
            resources.ApplyResources(this.textBox1698, "textBox1698");
            this.textBox1698.Name = "textBox1698";
            // 
            // textBox1699
            // 
            resources.ApplyResources(this.textBox1699, "textBox1699");
            this.textBox1699.Name = "textBox1699";
            // 
            // textBox1700
            // 
            resources.ApplyResources(this.textBox1700, "textBox1700");
            this.textBox1700.Name = "textBox1700";
            // 
            // textBox1661
            // 
            resources.ApplyResources(this.textBox1661, "textBox1661");
            this.textBox1661.Name = "textBox1661";
            // 
            // textBox1662
            // 
            resources.ApplyResources(this.textBox1662, "textBox1662");
            this.textBox1662.Name = "textBox1662";
            // 
            // textBox1663
            // 
            resources.ApplyResources(this.textBox1663, "textBox1663");
            this.textBox1663.Name = "textBox1663";
            // 
            // textBox1664
            // 
            resources.ApplyResources(this.textBox1664, "textBox1664");
            this.textBox1664.Name = "textBox1664";
            // 
            // textBox1665
            // 
            resources.ApplyResources(this.textBox1665, "textBox1665");
            this.textBox1665.Name = "textBox1665";
            // 
            // textBox1666
            // 
            resources.ApplyResources(this.textBox1666, "textBox1666");
            this.textBox1666.Name = "textBox1666";
            // 
            // textBox1667
            // 
            resources.ApplyResources(this.textBox1667, "textBox1667");
            this.textBox1667.Name = "textBox1667";
            // 
            // textBox1668
            // 
            resources.ApplyResources(this.textBox1668, "textBox1668");
            this.textBox1668.Name = "textBox1668";
            // 
            // textBox1669
            // 
            resources.ApplyResources(this.textBox1669, "textBox1669");
            this.textBox1669.Name = "textBox1669";
            // 
            // textBox1670
            // 
            resources.ApplyResources(this.textBox1670, "textBox1670");
            this.textBox1670.Name = "textBox1670";
            // 
            // textBox1671
            // 
            resources.ApplyResources(this.textBox1671, "textBox1671");
            this.textBox1671.Name = "textBox1671";
            // 
            // textBox1672
            // 
            resources.ApplyResources(this.textBox1672, "textBox1672");
            this.textBox1672.Name = "textBox1672";
            // 
            // textBox1673
            // 
            resources.ApplyResources(this.textBox1673, "textBox1673");
            this.textBox1673.Name = "textBox1673";
            // 
            // textBox1674
            // 
            resources.ApplyResources(this.textBox1674, "textBox1674");
            this.textBox1674.Name = "textBox1674";
            // 
            // textBox1675
            // 
            resources.ApplyResources(this.textBox1675, "textBox1675");
            this.textBox1675.Name = "textBox1675";
            // 
            // textBox1676
            // 
            resources.ApplyResources(this.textBox1676, "textBox1676");
            this.textBox1676.Name = "textBox1676";
            // 
            // textBox1677
            // 
            resources.ApplyResources(this.textBox1677, "textBox1677");
            this.textBox1677.Name = "textBox1677";
            // 
            // textBox1678
            // 
            resources.ApplyResources(this.textBox1678, "textBox1678");
            this.textBox1678.Name = "textBox1678";
            // 
            // textBox1679
            // 
            resources.ApplyResources(this.textBox1679, "textBox1679");
            this.textBox1679.Name = "textBox1679";
            // 
            // textBox1680
            // 
            resources.ApplyResources(this.textBox1680, "textBox1680");
            this.textBox1680.Name = "textBox1680";
            // 
            // textBox1641
            // 
            resources.ApplyResources(this.textBox1641, "textBox1641");
            this.textBox1641.Name = "textBox1641";
            // 
            // textBox1642
            // 
            resources.ApplyResources(this.textBox1642, "textBox1642");
            this.textBox1642.Name = "textBox1642";
            // 
            // textBox1643
            // 
            resources.ApplyResources(this.textBox1643, "textBox1643");
            this.textBox1643.Name = "textBox1643";
            // 
            // textBox1644
            // 
            resources.ApplyResources(this.textBox1644, "textBox1644");
            this.textBox1644.Name = "textBox1644";
            // 
            // textBox1645
            // 
            resources.ApplyResources(this.textBox1645, "textBox1645");
            this.textBox1645.Name = "textBox1645";
            // 
            // textBox1646
            // 
            resources.ApplyResources(this.textBox1646, "textBox1646");
            this.textBox1646.Name = "textBox1646";
            // 
            // textBox1647
            // 
            resources.ApplyResources(this.textBox1647, "textBox1647");
            this.textBox1647.Name = "textBox1647";
            // 
            // textBox1648
            // 
            resources.ApplyResources(this.textBox1648, "textBox1648");
            this.textBox1648.Name = "textBox1648";
            // 
            // textBox1649
            // 
            resources.ApplyResources(this.textBox1649, "textBox1649");
            this.textBox1649.Name = "textBox1649";
            // 
            // textBox1650
            // 
            resources.ApplyResources(this.textBox1650, "textBox1650");
            this.textBox1650.Name = "textBox1650";
            // 
            // textBox1651
            // 
            resources.ApplyResources(this.textBox1651, "textBox1651");
            this.textBox1651.Name = "textBox1651";
            // 
            // textBox1652
            // 
            resources.ApplyResources(this.textBox1652, "textBox1652");
            this.textBox1652.Name = "textBox1652";
            // 
            // textBox1653
            // 
            resources.ApplyResources(this.textBox1653, "textBox1653");
            this.textBox1653.Name = "textBox1653";
            // 
            // textBox1654
            // 
            resources.ApplyResources(this.textBox1654, "textBox1654");
            this.textBox1654.Name = "textBox1654";
            // 
            // textBox1655
            // 
            resources.ApplyResources(this.textBox1655, "textBox1655");
            this.textBox1655.Name = "textBox1655";
            // 
            // textBox1656
            // 
            resources.ApplyResources(this.textBox1656, "textBox1656");
            this.textBox1656.Name = "textBox1656";
            // 
            // textBox1657
            // 
            resources.ApplyResources(this.textBox1657, "textBox1657");
            this.textBox1657.Name = "textBox1657";
            // 
            // textBox1658
            // 
            resources.ApplyResources(this.textBox1658, "textBox1658");
            this.textBox1658.Name = "textBox1658";
            // 
            // textBox1659
            // 
            resources.ApplyResources(this.textBox1659, "textBox1659");
            this.textBox1659.Name = "textBox1659";
            // 
            // textBox1660
            // 
            resources.ApplyResources(this.textBox1660, "textBox1660");
            this.textBox1660.Name = "textBox1660";
            // 
            // textBox1621
            // 
            resources.ApplyResources(this.textBox1621, "textBox1621");
            this.textBox1621.Name = "textBox1621";
            // 
            // textBox1622
            // 
            resources.ApplyResources(this.textBox1622, "textBox1622");
            this.textBox1622.Name = "textBox1622";
            // 
            // textBox1623
            // 
            resources.ApplyResources(this.textBox1623, "textBox1623");
            this.textBox1623.Name = "textBox1623";
            // 
            // textBox1624
            // 
            resources.ApplyResources(this.textBox1624, "textBox1624");
            this.textBox1624.Name = "textBox1624";
            // 
            // textBox1625
            // 
            resources.ApplyResources(this.textBox1625, "textBox1625");
            this.textBox1625.Name = "textBox1625";
            // 
            // textBox1626
            // 
            resources.ApplyResources(this.textBox1626, "textBox1626");
            this.textBox1626.Name = "textBox1626";
            // 
            // textBox1627
            // 
            resources.ApplyResources(this.textBox1627, "textBox1627");
            this.textBox1627.Name = "textBox1627";
            // 
            // textBox1628
            // 
            resources.ApplyResources(this.textBox1628, "textBox1628");
            this.textBox1628.Name = "textBox1628";
            // 
            // textBox1629
            // 
            resources.ApplyResources(this.textBox1629, "textBox1629");
            this.textBox1629.Name = "textBox1629";
            // 
            // textBox1630
            // 
            resources.ApplyResources(this.textBox1630, "textBox1630");
            this.textBox1630.Name = "textBox1630";
            // 
            // textBox1631
            // 
            resources.ApplyResources(this.textBox1631, "textBox1631");
            this.textBox1631.Name = "textBox1631";
            // 
            // textBox1632
            // 
            resources.ApplyResources(this.textBox1632, "textBox1632");
            this.textBox1632.Name = "textBox1632";
            // 
            // textBox1633
            // 
            resources.ApplyResources(this.textBox1633, "textBox1633");
            this.textBox1633.Name = "textBox1633";
            // 
            // textBox1634
            // 
            resources.ApplyResources(this.textBox1634, "textBox1634");
            this.textBox1634.Name = "textBox1634";
            // 
            // textBox1635
            // 
            resources.ApplyResources(this.textBox1635, "textBox1635");
            this.textBox1635.Name = "textBox1635";
            // 
            // textBox1636
            // 
            resources.ApplyResources(this.textBox1636, "textBox1636");
            this.textBox1636.Name = "textBox1636";
            // 
            // textBox1637
            // 
            resources.ApplyResources(this.textBox1637, "textBox1637");
            this.textBox1637.Name = "textBox1637";
            // 
            // textBox1638
            // 
            resources.ApplyResources(this.textBox1638, "textBox1638");
            this.textBox1638.Name = "textBox1638";
            // 
            // textBox1639
            // 
            resources.ApplyResources(this.textBox1639, "textBox1639");
            this.textBox1639.Name = "textBox1639";
            // 
            // textBox1640
            // 
            resources.ApplyResources(this.textBox1640, "textBox1640");
            this.textBox1640.Name = "textBox1640";
            // 
            // textBox1601
            // 
            resources.ApplyResources(this.textBox1601, "textBox1601");
            this.textBox1601.Name = "textBox1601";
            // 
            // textBox1602
            // 
            resources.ApplyResources(this.textBox1602, "textBox1602");
            this.textBox1602.Name = "textBox1602";
            // 
            // textBox1603
            // 
            resources.ApplyResources(this.textBox1603, "textBox1603");
            this.textBox1603.Name = "textBox1603";
            // 
            // textBox1604
            // 
            resources.ApplyResources(this.textBox1604, "textBox1604");
            this.textBox1604.Name = "textBox1604";
            // 
            // textBox1605
            // 
            resources.ApplyResources(this.textBox1605, "textBox1605");
            this.textBox1605.Name = "textBox1605";
            // 
            // textBox1606
            // 
            resources.ApplyResources(this.textBox1606, "textBox1606");
            this.textBox1606.Name = "textBox1606";
            // 
            // textBox1607
            // 
            resources.ApplyResources(this.textBox1607, "textBox1607");
            this.textBox1607.Name = "textBox1607";
            // 
            // textBox1608
            // 
            resources.ApplyResources(this.textBox1608, "textBox1608");
            this.textBox1608.Name = "textBox1608";
            // 
            // textBox1609
            // 
            resources.ApplyResources(this.textBox1609, "textBox1609");
            this.textBox1609.Name = "textBox1609";
            // 
            // textBox1610
            // 
            resources.ApplyResources(this.textBox1610, "textBox1610");
            this.textBox1610.Name = "textBox1610";
            // 
            // textBox1611
            // 
            resources.ApplyResources(this.textBox1611, "textBox1611");
            this.textBox1611.Name = "textBox1611";
            // 
            // textBox1612
            // 
            resources.ApplyResources(this.textBox1612, "textBox1612");
            this.textBox1612.Name = "textBox1612";
            // 
            // textBox1613
            // 
            resources.ApplyResources(this.textBox1613, "textBox1613");
            this.textBox1613.Name = "textBox1613";
            // 
            // textBox1614
            // 
            resources.ApplyResources(this.textBox1614, "textBox1614");
            this.textBox1614.Name = "textBox1614";
            // 
            // textBox1615
            // 
            resources.ApplyResources(this.textBox1615, "textBox1615");
            this.textBox1615.Name = "textBox1615";
            // 
            // textBox1616
            // 
            resources.ApplyResources(this.textBox1616, "textBox1616");
            this.textBox1616.Name = "textBox1616";
            // 
            // textBox1617
            // 
            resources.ApplyResources(this.textBox1617, "textBox1617");
            this.textBox1617.Name = "textBox1617";
            // 
            // textBox1618
            // 
            resources.ApplyResources(this.textBox1618, "textBox1618");
            this.textBox1618.Name = "textBox1618";
            // 
            // textBox1619
            // 
            resources.ApplyResources(this.textBox1619, "textBox1619");
            this.textBox1619.Name = "textBox1619";
            // 
            // textBox1620
            // 
            resources.ApplyResources(this.textBox1620, "textBox1620");
            this.textBox1620.Name = "textBox1620";
            // 
            // textBox1581
            // 
            resources.ApplyResources(this.textBox1581, "textBox1581");
            this.textBox1581.Name = "textBox1581";
            // 
            // textBox1582
            // 
            resources.ApplyResources(this.textBox1582, "textBox1582");
            this.textBox1582.Name = "textBox1582";
            // 
            // textBox1583
            // 
            resources.ApplyResources(this.textBox1583, "textBox1583");
            this.textBox1583.Name = "textBox1583";
            // 
            // textBox1584
            // 
            resources.ApplyResources(this.textBox1584, "textBox1584");
            this.textBox1584.Name = "textBox1584";
            // 
            // textBox1585
            // 
            resources.ApplyResources(this.textBox1585, "textBox1585");
            this.textBox1585.Name = "textBox1585";
            // 
            // textBox1586
            // 
            resources.ApplyResources(this.textBox1586, "textBox1586");
            this.textBox1586.Name = "textBox1586";
            // 
            // textBox1587
            // 
            resources.ApplyResources(this.textBox1587, "textBox1587");
            this.textBox1587.Name = "textBox1587";
            // 
            // textBox1588
            // 
            resources.ApplyResources(this.textBox1588, "textBox1588");
            this.textBox1588.Name = "textBox1588";
            // 
            // textBox1589
            // 
            resources.ApplyResources(this.textBox1589, "textBox1589");
            this.textBox1589.Name = "textBox1589";
            // 
            // textBox1590
            // 
            resources.ApplyResources(this.textBox1590, "textBox1590");
            this.textBox1590.Name = "textBox1590";
            // 
            // textBox1591
            // 
            resources.ApplyResources(this.textBox1591, "textBox1591");
            this.textBox1591.Name = "textBox1591";
            // 
            // textBox1592
            // 
            resources.ApplyResources(this.textBox1592, "textBox1592");
            this.textBox1592.Name = "textBox1592";
            // 
            // textBox1593
            // 
            resources.ApplyResources(this.textBox1593, "textBox1593");
            this.textBox1593.Name = "textBox1593";
            // 
            // textBox1594
            // 
            resources.ApplyResources(this.textBox1594, "textBox1594");
            this.textBox1594.Name = "textBox1594";
            // 
            // textBox1595
            // 
            resources.ApplyResources(this.textBox1595, "textBox1595");
            this.textBox1595.Name = "textBox1595";
            // 
            // textBox1596
            // 
            resources.ApplyResources(this.textBox1596, "textBox1596");
            this.textBox1596.Name = "textBox1596";
            // 
            // textBox1597
            // 
            resources.ApplyResources(this.textBox1597, "textBox1597");
            this.textBox1597.Name = "textBox1597";
            // 
            // textBox1598
            // 
            resources.ApplyResources(this.textBox1598, "textBox1598");
            this.textBox1598.Name = "textBox1598";
            // 
            // textBox1599
            // 
            resources.ApplyResources(this.textBox1599, "textBox1599");
            this.textBox1599.Name = "textBox1599";
            // 
            // textBox1600
            // 
            resources.ApplyResources(this.textBox1600, "textBox1600");
            this.textBox1600.Name = "textBox1600";
            // 
            // textBox1561
            // 
            resources.ApplyResources(this.textBox1561, "textBox1561");
            this.textBox1561.Name = "textBox1561";
            // 
            // textBox1562
            // 
            resources.ApplyResources(this.textBox1562, "textBox1562");
            this.textBox1562.Name = "textBox1562";
            // 
            // textBox1563
            // 
            resources.ApplyResources(this.textBox1563, "textBox1563");
            this.textBox1563.Name = "textBox1563";
            // 
            // textBox1564
            // 
            resources.ApplyResources(this.textBox1564, "textBox1564");
            this.textBox1564.Name = "textBox1564";
            // 
            // textBox1565
            // 
            resources.ApplyResources(this.textBox1565, "textBox1565");
            this.textBox1565.Name = "textBox1565";
            // 
            // textBox1566
            // 
            resources.ApplyResources(this.textBox1566, "textBox1566");
            this.textBox1566.Name = "textBox1566";
            // 
            // textBox1567
            // 
            resources.ApplyResources(this.textBox1567, "textBox1567");
            this.textBox1567.Name = "textBox1567";
            // 
            // textBox1568
            // 
            resources.ApplyResources(this.textBox1568, "textBox1568");
            this.textBox1568.Name = "textBox1568";
            // 
            // textBox1569
            // 
            resources.ApplyResources(this.textBox1569, "textBox1569");
            this.textBox1569.Name = "textBox1569";
            // 
            // textBox1570
            // 
            resources.ApplyResources(this.textBox1570, "textBox1570");
            this.textBox1570.Name = "textBox1570";
            // 
            // textBox1571
            // 
            resources.ApplyResources(this.textBox1571, "textBox1571");
            this.textBox1571.Name = "textBox1571";
            // 
            // textBox1572
            // 
            resources.ApplyResources(this.textBox1572, "textBox1572");
            this.textBox1572.Name = "textBox1572";
            // 
            // textBox1573
            // 
            resources.ApplyResources(this.textBox1573, "textBox1573");
            this.textBox1573.Name = "textBox1573";
            // 
            // textBox1574
            // 
            resources.ApplyResources(this.textBox1574, "textBox1574");
            this.textBox1574.Name = "textBox1574";
            // 
            // textBox1575
            // 
            resources.ApplyResources(this.textBox1575, "textBox1575");
            this.textBox1575.Name = "textBox1575";
            // 
            // textBox1576
            // 
            resources.ApplyResources(this.textBox1576, "textBox1576");
            this.textBox1576.Name = "textBox1576";
            // 
            // textBox1577
            // 
            resources.ApplyResources(this.textBox1577, "textBox1577");
            this.textBox1577.Name = "textBox1577";
            // 
            // textBox1578
            // 
            resources.ApplyResources(this.textBox1578, "textBox1578");
            this.textBox1578.Name = "textBox1578";
            // 
            // textBox1579
            // 
            resources.ApplyResources(this.textBox1579, "textBox1579");
            this.textBox1579.Name = "textBox1579";
            // 
            // textBox1580
            // 
            resources.ApplyResources(this.textBox1580, "textBox1580");
            this.textBox1580.Name = "textBox1580";
            // 
            // textBox1541
            // 
            resources.ApplyResources(this.textBox1541, "textBox1541");
            this.textBox1541.Name = "textBox1541";
            // 
            // textBox1542
            // 
            resources.ApplyResources(this.textBox1542, "textBox1542");
            this.textBox1542.Name = "textBox1542";
            // 
            // textBox1543
            // 
            resources.ApplyResources(this.textBox1543, "textBox1543");
            this.textBox1543.Name = "textBox1543";
            // 
            // textBox1544
            // 
            resources.ApplyResources(this.textBox1544, "textBox1544");
            this.textBox1544.Name = "textBox1544";
            // 
            // textBox1545
            // 
            resources.ApplyResources(this.textBox1545, "textBox1545");
            this.textBox1545.Name = "textBox1545";
            // 
            // textBox1546
            // 
            resources.ApplyResources(this.textBox1546, "textBox1546");
            this.textBox1546.Name = "textBox1546";
            // 
            // textBox1547
            // 
            resources.ApplyResources(this.textBox1547, "textBox1547");
            this.textBox1547.Name = "textBox1547";
            // 
            // textBox1548
            // 
            resources.ApplyResources(this.textBox1548, "textBox1548");
            this.textBox1548.Name = "textBox1548";
            // 
            // textBox1549
            // 
            resources.ApplyResources(this.textBox1549, "textBox1549");
            this.textBox1549.Name = "textBox1549";
            // 
            // textBox1550
            // 
            resources.ApplyResources(this.textBox1550, "textBox1550");
            this.textBox1550.Name = "textBox1550";
            // 
            // textBox1551
            // 
            resources.ApplyResources(this.textBox1551, "textBox1551");
            this.textBox1551.Name = "textBox1551";
            // 
            // textBox1552
            // 
            resources.ApplyResources(this.textBox1552, "textBox1552");
            this.textBox1552.Name = "textBox1552";
            // 
            // textBox1553
            // 
            resources.ApplyResources(this.textBox1553, "textBox1553");
            this.textBox1553.Name = "textBox1553";
            // 
            // textBox1554
            // 
            resources.ApplyResources(this.textBox1554, "textBox1554");
            this.textBox1554.Name = "textBox1554";
            // 
            // textBox1555
            // 
            resources.ApplyResources(this.textBox1555, "textBox1555");
            this.textBox1555.Name = "textBox1555";
            // 
            // textBox1556
            // 
            resources.ApplyResources(this.textBox1556, "textBox1556");
            this.textBox1556.Name = "textBox1556";
            // 
            // textBox1557
            // 
            resources.ApplyResources(this.textBox1557, "textBox1557");
            this.textBox1557.Name = "textBox1557";
            // 
            // textBox1558
            // 
            resources.ApplyResources(this.textBox1558, "textBox1558");
            this.textBox1558.Name = "textBox1558";
            // 
            // textBox1559
            // 
            resources.ApplyResources(this.textBox1559, "textBox1559");
            this.textBox1559.Name = "textBox1559";
            // 
            // textBox1560
            // 
            resources.ApplyResources(this.textBox1560, "textBox1560");
            this.textBox1560.Name = "textBox1560";
            // 
            // textBox1521
            // 
            resources.ApplyResources(this.textBox1521, "textBox1521");
            this.textBox1521.Name = "textBox1521";
            // 
            // textBox1522
            // 
            resources.ApplyResources(this.textBox1522, "textBox1522");
            this.textBox1522.Name = "textBox1522";
            // 
            // textBox1523
            // 
            resources.ApplyResources(this.textBox1523, "textBox1523");
            this.textBox1523.Name = "textBox1523";
            // 
            // textBox1524
            // 
            resources.ApplyResources(this.textBox1524, "textBox1524");
            this.textBox1524.Name = "textBox1524";
            // 
            // textBox1525
            // 
            resources.ApplyResources(this.textBox1525, "textBox1525");
            this.textBox1525.Name = "textBox1525";
            // 
            // textBox1526
            // 
            resources.ApplyResources(this.textBox1526, "textBox1526");
            this.textBox1526.Name = "textBox1526";
            // 
            // textBox1527
            // 
            resources.ApplyResources(this.textBox1527, "textBox1527");
            this.textBox1527.Name = "textBox1527";
            // 
            // textBox1528
            // 
            resources.ApplyResources(this.textBox1528, "textBox1528");
            this.textBox1528.Name = "textBox1528";
            // 
            // textBox1529
            // 
            resources.ApplyResources(this.textBox1529, "textBox1529");
            this.textBox1529.Name = "textBox1529";
            // 
            // textBox1530
            // 
            resources.ApplyResources(this.textBox1530, "textBox1530");
            this.textBox1530.Name = "textBox1530";
            // 
            // textBox1531
            // 
            resources.ApplyResources(this.textBox1531, "textBox1531");
            this.textBox1531.Name = "textBox1531";
            // 
            // textBox1532
            // 
            resources.ApplyResources(this.textBox1532, "textBox1532");
            this.textBox1532.Name = "textBox1532";
            // 
            // textBox1533
            // 
            resources.ApplyResources(this.textBox1533, "textBox1533");
            this.textBox1533.Name = "textBox1533";
            // 
            // textBox1534
            // 
            resources.ApplyResources(this.textBox1534, "textBox1534");
            this.textBox1534.Name = "textBox1534";
            // 
            // textBox1535
            // 
            resources.ApplyResources(this.textBox1535, "textBox1535");
            this.textBox1535.Name = "textBox1535";
            // 
            // textBox1536
            // 
            resources.ApplyResources(this.textBox1536, "textBox1536");
            this.textBox1536.Name = "textBox1536";
            // 
            // textBox1537
            // 
            resources.ApplyResources(this.textBox1537, "textBox1537");
            this.textBox1537.Name = "textBox1537";
            // 
            // textBox1538
            // 
            resources.ApplyResources(this.textBox1538, "textBox1538");
            this.textBox1538.Name = "textBox1538";
            // 
            // textBox1539
            // 
            resources.ApplyResources(this.textBox1539, "textBox1539");
            this.textBox1539.Name = "textBox1539";
            // 
            // textBox1540
            // 
            resources.ApplyResources(this.textBox1540, "textBox1540");
            this.textBox1540.Name = "textBox1540";
            // 
            // textBox1501
            // 
            resources.ApplyResources(this.textBox1501, "textBox1501");
            this.textBox1501.Name = "textBox1501";
            // 
            // textBox1502
            // 
            resources.ApplyResources(this.textBox1502, "textBox1502");
            this.textBox1502.Name = "textBox1502";
            // 
            // textBox1503
            // 
            resources.ApplyResources(this.textBox1503, "textBox1503");
            this.textBox1503.Name = "textBox1503";
            // 
            // textBox1504
            // 
            resources.ApplyResources(this.textBox1504, "textBox1504");
            this.textBox1504.Name = "textBox1504";
            // 
            // textBox1505
            // 
            resources.ApplyResources(this.textBox1505, "textBox1505");
            this.textBox1505.Name = "textBox1505";
            // 
            // textBox1506
            // 
            resources.ApplyResources(this.textBox1506, "textBox1506");
            this.textBox1506.Name = "textBox1506";
            // 
            // textBox1507
            // 
            resources.ApplyResources(this.textBox1507, "textBox1507");
            this.textBox1507.Name = "textBox1507";
            // 
            // textBox1508
            // 
            resources.ApplyResources(this.textBox1508, "textBox1508");
            this.textBox1508.Name = "textBox1508";
            // 
            // textBox1509
            // 
            resources.ApplyResources(this.textBox1509, "textBox1509");
            this.textBox1509.Name = "textBox1509";
            // 
            // textBox1510
            // 
            resources.ApplyResources(this.textBox1510, "textBox1510");
            this.textBox1510.Name = "textBox1510";
            // 
            // textBox1511
            // 
            resources.ApplyResources(this.textBox1511, "textBox1511");
            this.textBox1511.Name = "textBox1511";
            // 
            // textBox1512
            // 
            resources.ApplyResources(this.textBox1512, "textBox1512");
            this.textBox1512.Name = "textBox1512";
            // 
            // textBox1513
            // 
            resources.ApplyResources(this.textBox1513, "textBox1513");
            this.textBox1513.Name = "textBox1513";
            // 
            // textBox1514
            // 
            resources.ApplyResources(this.textBox1514, "textBox1514");
            this.textBox1514.Name = "textBox1514";
            // 
            // textBox1515
            // 
            resources.ApplyResources(this.textBox1515, "textBox1515");
            this.textBox1515.Name = "textBox1515";
            // 
            // textBox1516
            // 
            resources.ApplyResources(this.textBox1516, "textBox1516");
            this.textBox1516.Name = "textBox1516";
            // 
            // textBox1517
            // 
            resources.ApplyResources(this.textBox1517, "textBox1517");
            this.textBox1517.Name = "textBox1517";
            // 
            // textBox1518
            // 
            resources.ApplyResources(this.textBox1518, "textBox1518");
            this.textBox1518.Name = "textBox1518";
            // 
            // textBox1519
            // 
            resources.ApplyResources(this.textBox1519, "textBox1519");
            this.textBox1519.Name = "textBox1519";
            // 
            // textBox1520
            // 
            resources.ApplyResources(this.textBox1520, "textBox1520");
            this.textBox1520.Name = "textBox1520";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.textBox1991);
            this.tabPage6.Controls.Add(this.textBox1992);
            this.tabPage6.Controls.Add(this.textBox1993);
            this.tabPage6.Controls.Add(this.textBox1994);
            this.tabPage6.Controls.Add(this.textBox1995);
            this.tabPage6.Controls.Add(this.textBox1996);
            this.tabPage6.Controls.Add(this.textBox1997);
            this.tabPage6.Controls.Add(this.textBox1998);
            this.tabPage6.Controls.Add(this.textBox1999);
            this.tabPage6.Controls.Add(this.textBox2000);
            this.tabPage6.Controls.Add(this.textBox1971);
            this.tabPage6.Controls.Add(this.textBox1972);
            this.tabPage6.Controls.Add(this.textBox1973);
            this.tabPage6.Controls.Add(this.textBox1974);
            this.tabPage6.Controls.Add(this.textBox1975);
            this.tabPage6.Controls.Add(this.textBox1976);
            this.tabPage6.Controls.Add(this.textBox1977);
            this.tabPage6.Controls.Add(this.textBox1978);
            this.tabPage6.Controls.Add(this.textBox1979);
            this.tabPage6.Controls.Add(this.textBox1980);
            this.tabPage6.Controls.Add(this.textBox1981);
            this.tabPage6.Controls.Add(this.textBox1982);
            this.tabPage6.Controls.Add(this.textBox1983);
            this.tabPage6.Controls.Add(this.textBox1984);
            this.tabPage6.Controls.Add(this.textBox1985);
            this.tabPage6.Controls.Add(this.textBox1986);
            this.tabPage6.Controls.Add(this.textBox1987);
            this.tabPage6.Controls.Add(this.textBox1988);
            this.tabPage6.Controls.Add(this.textBox1989);
            this.tabPage6.Controls.Add(this.textBox1990);
            this.tabPage6.Controls.Add(this.textBox1951);
            this.tabPage6.Controls.Add(this.textBox1952);
            this.tabPage6.Controls.Add(this.textBox1953);
            this.tabPage6.Controls.Add(this.textBox1954);
            this.tabPage6.Controls.Add(this.textBox1955);
            this.tabPage6.Controls.Add(this.textBox1956);
            this.tabPage6.Controls.Add(this.textBox1957);
            this.tabPage6.Controls.Add(this.textBox1958);
            this.tabPage6.Controls.Add(this.textBox1959);
            this.tabPage6.Controls.Add(this.textBox1960);
            this.tabPage6.Controls.Add(this.textBox1961);
            this.tabPage6.Controls.Add(this.textBox1962);
            this.tabPage6.Controls.Add(this.textBox1963);
            this.tabPage6.Controls.Add(this.textBox1964);
            this.tabPage6.Controls.Add(this.textBox1965);
            this.tabPage6.Controls.Add(this.textBox1966);
            this.tabPage6.Controls.Add(this.textBox1967);
            this.tabPage6.Controls.Add(this.textBox1968);
            this.tabPage6.Controls.Add(this.textBox1969);
            this.tabPage6.Controls.Add(this.textBox1970);
            this.tabPage6.Controls.Add(this.textBox1931);
            this.tabPage6.Controls.Add(this.textBox1932);
            this.tabPage6.Controls.Add(this.textBox1933);
            this.tabPage6.Controls.Add(this.textBox1934);
            this.tabPage6.Controls.Add(this.textBox1935);
            this.tabPage6.Controls.Add(this.textBox1936);
            this.tabPage6.Controls.Add(this.textBox1937);
            this.tabPage6.Controls.Add(this.textBox1938);
            this.tabPage6.Controls.Add(this.textBox1939);
            this.tabPage6.Controls.Add(this.textBox1940);
            this.tabPage6.Controls.Add(this.textBox1941);
            this.tabPage6.Controls.Add(this.textBox1942);
            this.tabPage6.Controls.Add(this.textBox1943);
            this.tabPage6.Controls.Add(this.textBox1944);
            this.tabPage6.Controls.Add(this.textBox1945);
            this.tabPage6.Controls.Add(this.textBox1946);
            this.tabPage6.Controls.Add(this.textBox1947);
            this.tabPage6.Controls.Add(this.textBox1948);
            this.tabPage6.Controls.Add(this.textBox1949);
            this.tabPage6.Controls.Add(this.textBox1950);
            this.tabPage6.Controls.Add(this.textBox1911);
            this.tabPage6.Controls.Add(this.textBox1912);
            this.tabPage6.Controls.Add(this.textBox1913);
            this.tabPage6.Controls.Add(this.textBox1914);
            this.tabPage6.Controls.Add(this.textBox1915);
            this.tabPage6.Controls.Add(this.textBox1916);
            this.tabPage6.Controls.Add(this.textBox1917);
            this.tabPage6.Controls.Add(this.textBox1918);
            this.tabPage6.Controls.Add(this.textBox1919);
            this.tabPage6.Controls.Add(this.textBox1920);
            this.tabPage6.Controls.Add(this.textBox1921);
            this.tabPage6.Controls.Add(this.textBox1922);
            this.tabPage6.Controls.Add(this.textBox1923);
            this.tabPage6.Controls.Add(this.textBox1924);
            this.tabPage6.Controls.Add(this.textBox1925);
            this.tabPage6.Controls.Add(this.textBox1926);
            this.tabPage6.Controls.Add(this.textBox1927);
            this.tabPage6.Controls.Add(this.textBox1928);
            this.tabPage6.Controls.Add(this.textBox1929);
            this.tabPage6.Controls.Add(this.textBox1930);
            this.tabPage6.Controls.Add(this.textBox1891);
            this.tabPage6.Controls.Add(this.textBox1892);
            this.tabPage6.Controls.Add(this.textBox1893);
            this.tabPage6.Controls.Add(this.textBox1894);
            this.tabPage6.Controls.Add(this.textBox1895);
            this.tabPage6.Controls.Add(this.textBox1896);
            this.tabPage6.Controls.Add(this.textBox1897);
            this.tabPage6.Controls.Add(this.textBox1898);
            this.tabPage6.Controls.Add(this.textBox1899);
            this.tabPage6.Controls.Add(this.textBox1900);
            this.tabPage6.Controls.Add(this.textBox1901);
            this.tabPage6.Controls.Add(this.textBox1902);
            this.tabPage6.Controls.Add(this.textBox1903);
            this.tabPage6.Controls.Add(this.textBox1904);
            this.tabPage6.Controls.Add(this.textBox1905);
            this.tabPage6.Controls.Add(this.textBox1906);
            this.tabPage6.Controls.Add(this.textBox1907);
            this.tabPage6.Controls.Add(this.textBox1908);
            this.tabPage6.Controls.Add(this.textBox1909);
            this.tabPage6.Controls.Add(this.textBox1910);
            this.tabPage6.Controls.Add(this.textBox1871);
            this.tabPage6.Controls.Add(this.textBox1872);
            this.tabPage6.Controls.Add(this.textBox1873);
            this.tabPage6.Controls.Add(this.textBox1874);
            this.tabPage6.Controls.Add(this.textBox1875);
            this.tabPage6.Controls.Add(this.textBox1876);
            this.tabPage6.Controls.Add(this.textBox1877);
            this.tabPage6.Controls.Add(this.textBox1878);
            this.tabPage6.Controls.Add(this.textBox1879);
            this.tabPage6.Controls.Add(this.textBox1880);
            this.tabPage6.Controls.Add(this.textBox1881);
            this.tabPage6.Controls.Add(this.textBox1882);
            this.tabPage6.Controls.Add(this.textBox1883);
            this.tabPage6.Controls.Add(this.textBox1884);
            this.tabPage6.Controls.Add(this.textBox1885);
            this.tabPage6.Controls.Add(this.textBox1886);
            this.tabPage6.Controls.Add(this.textBox1887);
            this.tabPage6.Controls.Add(this.textBox1888);
            this.tabPage6.Controls.Add(this.textBox1889);
            this.tabPage6.Controls.Add(this.textBox1890);
            this.tabPage6.Controls.Add(this.textBox1851);
            this.tabPage6.Controls.Add(this.textBox1852);
            this.tabPage6.Controls.Add(this.textBox1853);
            this.tabPage6.Controls.Add(this.textBox1854);
            this.tabPage6.Controls.Add(this.textBox1855);
            this.tabPage6.Controls.Add(this.textBox1856);
            this.tabPage6.Controls.Add(this.textBox1857);
            this.tabPage6.Controls.Add(this.textBox1858);
            this.tabPage6.Controls.Add(this.textBox1859);
            this.tabPage6.Controls.Add(this.textBox1860);
            this.tabPage6.Controls.Add(this.textBox1861);
            this.tabPage6.Controls.Add(this.textBox1862);
            this.tabPage6.Controls.Add(this.textBox1863);
            this.tabPage6.Controls.Add(this.textBox1864);
            this.tabPage6.Controls.Add(this.textBox1865);
            this.tabPage6.Controls.Add(this.textBox1866);
            this.tabPage6.Controls.Add(this.textBox1867);
            this.tabPage6.Controls.Add(this.textBox1868);
            this.tabPage6.Controls.Add(this.textBox1869);
            this.tabPage6.Controls.Add(this.textBox1870);
            this.tabPage6.Controls.Add(this.textBox1831);
            this.tabPage6.Controls.Add(this.textBox1832);
            this.tabPage6.Controls.Add(this.textBox1833);
            this.tabPage6.Controls.Add(this.textBox1834);
            this.tabPage6.Controls.Add(this.textBox1835);
            this.tabPage6.Controls.Add(this.textBox1836);
            this.tabPage6.Controls.Add(this.textBox1837);
            this.tabPage6.Controls.Add(this.textBox1838);
            this.tabPage6.Controls.Add(this.textBox1839);
            this.tabPage6.Controls.Add(this.textBox1840);
            this.tabPage6.Controls.Add(this.textBox1841);
            this.tabPage6.Controls.Add(this.textBox1842);
            this.tabPage6.Controls.Add(this.textBox1843);
            this.tabPage6.Controls.Add(this.textBox1844);
            this.tabPage6.Controls.Add(this.textBox1845);
            this.tabPage6.Controls.Add(this.textBox1846);
            this.tabPage6.Controls.Add(this.textBox1847);
            this.tabPage6.Controls.Add(this.textBox1848);
            this.tabPage6.Controls.Add(this.textBox1849);
            this.tabPage6.Controls.Add(this.textBox1850);
            this.tabPage6.Controls.Add(this.textBox1811);
            this.tabPage6.Controls.Add(this.textBox1812);
            this.tabPage6.Controls.Add(this.textBox1813);
            this.tabPage6.Controls.Add(this.textBox1814);
            this.tabPage6.Controls.Add(this.textBox1815);
            this.tabPage6.Controls.Add(this.textBox1816);
            this.tabPage6.Controls.Add(this.textBox1817);
            this.tabPage6.Controls.Add(this.textBox1818);
            this.tabPage6.Controls.Add(this.textBox1819);
            this.tabPage6.Controls.Add(this.textBox1820);
            this.tabPage6.Controls.Add(this.textBox1821);
            this.tabPage6.Controls.Add(this.textBox1822);
            this.tabPage6.Controls.Add(this.textBox1823);
            this.tabPage6.Controls.Add(this.textBox1824);
            this.tabPage6.Controls.Add(this.textBox1825);
            this.tabPage6.Controls.Add(this.textBox1826);
            this.tabPage6.Controls.Add(this.textBox1827);
            this.tabPage6.Controls.Add(this.textBox1828);
            this.tabPage6.Controls.Add(this.textBox1829);
            this.tabPage6.Controls.Add(this.textBox1830);
            this.tabPage6.Controls.Add(this.textBox1791);
            this.tabPage6.Controls.Add(this.textBox1792);
            this.tabPage6.Controls.Add(this.textBox1793);
            this.tabPage6.Controls.Add(this.textBox1794);
            this.tabPage6.Controls.Add(this.textBox1795);
            this.tabPage6.Controls.Add(this.textBox1796);
            this.tabPage6.Controls.Add(this.textBox1797);
            this.tabPage6.Controls.Add(this.textBox1798);
            this.tabPage6.Controls.Add(this.textBox1799);
            this.tabPage6.Controls.Add(this.textBox1800);
            this.tabPage6.Controls.Add(this.textBox1801);
            this.tabPage6.Controls.Add(this.textBox1802);
            this.tabPage6.Controls.Add(this.textBox1803);
            this.tabPage6.Controls.Add(this.textBox1804);
            this.tabPage6.Controls.Add(this.textBox1805);
            this.tabPage6.Controls.Add(this.textBox1806);
            this.tabPage6.Controls.Add(this.textBox1807);
            this.tabPage6.Controls.Add(this.textBox1808);
            this.tabPage6.Controls.Add(this.textBox1809);
            this.tabPage6.Controls.Add(this.textBox1810);
            this.tabPage6.Controls.Add(this.textBox1771);
            this.tabPage6.Controls.Add(this.textBox1772);
            this.tabPage6.Controls.Add(this.textBox1773);
            this.tabPage6.Controls.Add(this.textBox1774);
            this.tabPage6.Controls.Add(this.textBox1775);
            this.tabPage6.Controls.Add(this.textBox1776);
            this.tabPage6.Controls.Add(this.textBox1777);
            this.tabPage6.Controls.Add(this.textBox1778);
            this.tabPage6.Controls.Add(this.textBox1779);
            this.tabPage6.Controls.Add(this.textBox1780);
            this.tabPage6.Controls.Add(this.textBox1781);
            this.tabPage6.Controls.Add(this.textBox1782);
            this.tabPage6.Controls.Add(this.textBox1783);
            this.tabPage6.Controls.Add(this.textBox1784);
            this.tabPage6.Controls.Add(this.textBox1785);
            this.tabPage6.Controls.Add(this.textBox1786);
            this.tabPage6.Controls.Add(this.textBox1787);
            this.tabPage6.Controls.Add(this.textBox1788);
            this.tabPage6.Controls.Add(this.textBox1789);
            this.tabPage6.Controls.Add(this.textBox1790);
            this.tabPage6.Controls.Add(this.textBox1751);
            this.tabPage6.Controls.Add(this.textBox1752);
            this.tabPage6.Controls.Add(this.textBox1753);
            this.tabPage6.Controls.Add(this.textBox1754);
            this.tabPage6.Controls.Add(this.textBox1755);
            this.tabPage6.Controls.Add(this.textBox1756);
            this.tabPage6.Controls.Add(this.textBox1757);
            this.tabPage6.Controls.Add(this.textBox1758);
            this.tabPage6.Controls.Add(this.textBox1759);
            this.tabPage6.Controls.Add(this.textBox1760);
            this.tabPage6.Controls.Add(this.textBox1761);
            this.tabPage6.Controls.Add(this.textBox1762);
            this.tabPage6.Controls.Add(this.textBox1763);
            this.tabPage6.Controls.Add(this.textBox1764);
            this.tabPage6.Controls.Add(this.textBox1765);
            this.tabPage6.Controls.Add(this.textBox1766);
            this.tabPage6.Controls.Add(this.textBox1767);
            this.tabPage6.Controls.Add(this.textBox1768);
            this.tabPage6.Controls.Add(this.textBox1769);
            this.tabPage6.Controls.Add(this.textBox1770);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // textBox1991
            // 
            resources.ApplyResources(this.textBox1991, "textBox1991");
            this.textBox1991.Name = "textBox1991";
            // 
            // textBox1992
            // 
            resources.ApplyResources(this.textBox1992, "textBox1992");
            this.textBox1992.Name = "textBox1992";
            // 
            // textBox1993
            // 
            resources.ApplyResources(this.textBox1993, "textBox1993");
            this.textBox1993.Name = "textBox1993";
            // 
            // textBox1994
            // 
            resources.ApplyResources(this.textBox1994, "textBox1994");
            this.textBox1994.Name = "textBox1994";
            // 
            // textBox1995
            // 
            resources.ApplyResources(this.textBox1995, "textBox1995");
            this.textBox1995.Name = "textBox1995";
            // 
            // textBox1996
            // 
            resources.ApplyResources(this.textBox1996, "textBox1996");
            this.textBox1996.Name = "textBox1996";
            // 
            // textBox1997
            // 
            resources.ApplyResources(this.textBox1997, "textBox1997");
            this.textBox1997.Name = "textBox1997";
            // 
            // textBox1998
            // 
            resources.ApplyResources(this.textBox1998, "textBox1998");
            this.textBox1998.Name = "textBox1998";
            // 
            // textBox1999
            // 
            resources.ApplyResources(this.textBox1999, "textBox1999");
            this.textBox1999.Name = "textBox1999";
            // 
            // textBox2000
            // 
            resources.ApplyResources(this.textBox2000, "textBox2000");
            this.textBox2000.Name = "textBox2000";
            // 
            // textBox1971
            // 
            resources.ApplyResources(this.textBox1971, "textBox1971");
            this.textBox1971.Name = "textBox1971";
            // 
            // textBox1972
            // 
            resources.ApplyResources(this.textBox1972, "textBox1972");
            this.textBox1972.Name = "textBox1972";
            // 
            // textBox1973
            // 
            resources.ApplyResources(this.textBox1973, "textBox1973");
            this.textBox1973.Name = "textBox1973";
            // 
            // textBox1974
            // 
            resources.ApplyResources(this.textBox1974, "textBox1974");
            this.textBox1974.Name = "textBox1974";
            // 
            // textBox1975
            // 
            resources.ApplyResources(this.textBox1975, "textBox1975");
            this.textBox1975.Name = "textBox1975";
            // 
            // textBox1976
            // 
            resources.ApplyResources(this.textBox1976, "textBox1976");
            this.textBox1976.Name = "textBox1976";
            // 
            // textBox1977
            // 
            resources.ApplyResources(this.textBox1977, "textBox1977");
            this.textBox1977.Name = "textBox1977";
            // 
            // textBox1978
            // 
            resources.ApplyResources(this.textBox1978, "textBox1978");
            this.textBox1978.Name = "textBox1978";
            // 
            // textBox1979
            // 
            resources.ApplyResources(this.textBox1979, "textBox1979");
            this.textBox1979.Name = "textBox1979";
            // 
            // textBox1980
            // 
            resources.ApplyResources(this.textBox1980, "textBox1980");
            this.textBox1980.Name = "textBox1980";
            // 
            // textBox1981
            // 
            resources.ApplyResources(this.textBox1981, "textBox1981");
            this.textBox1981.Name = "textBox1981";
            // 
            // textBox1982
            // 
            resources.ApplyResources(this.textBox1982, "textBox1982");
            this.textBox1982.Name = "textBox1982";
            // 
            // textBox1983
            // 
            resources.ApplyResources(this.textBox1983, "textBox1983");
            this.textBox1983.Name = "textBox1983";
            // 
            // textBox1984
            // 
            resources.ApplyResources(this.textBox1984, "textBox1984");
            this.textBox1984.Name = "textBox1984";
            // 
            // textBox1985
            // 
            resources.ApplyResources(this.textBox1985, "textBox1985");
            this.textBox1985.Name = "textBox1985";
            // 
            // textBox1986
            // 
            resources.ApplyResources(this.textBox1986, "textBox1986");
            this.textBox1986.Name = "textBox1986";
            // 
            // textBox1987
            // 
            resources.ApplyResources(this.textBox1987, "textBox1987");
            this.textBox1987.Name = "textBox1987";
            // 
            // textBox1988
            // 
            resources.ApplyResources(this.textBox1988, "textBox1988");
            this.textBox1988.Name = "textBox1988";
            // 
            // textBox1989
            // 
            resources.ApplyResources(this.textBox1989, "textBox1989");
            this.textBox1989.Name = "textBox1989";
            // 
            // textBox1990
            // 
            resources.ApplyResources(this.textBox1990, "textBox1990");
            this.textBox1990.Name = "textBox1990";
            // 
            // textBox1951
            // 
            resources.ApplyResources(this.textBox1951, "textBox1951");
            this.textBox1951.Name = "textBox1951";
            // 
            // textBox1952
            // 
            resources.ApplyResources(this.textBox1952, "textBox1952");
            this.textBox1952.Name = "textBox1952";
            // 
            // textBox1953
            // 
            resources.ApplyResources(this.textBox1953, "textBox1953");
            this.textBox1953.Name = "textBox1953";
            // 
            // textBox1954
            // 
            resources.ApplyResources(this.textBox1954, "textBox1954");
            this.textBox1954.Name = "textBox1954";
            // 
            // textBox1955
            // 
            resources.ApplyResources(this.textBox1955, "textBox1955");
            this.textBox1955.Name = "textBox1955";
            // 
            // textBox1956
            // 
            resources.ApplyResources(this.textBox1956, "textBox1956");
            this.textBox1956.Name = "textBox1956";
            // 
            // textBox1957
            // 
            resources.ApplyResources(this.textBox1957, "textBox1957");
            this.textBox1957.Name = "textBox1957";
            // 
            // textBox1958
            // 
            resources.ApplyResources(this.textBox1958, "textBox1958");
            this.textBox1958.Name = "textBox1958";
            // 
            // textBox1959
            // 
            resources.ApplyResources(this.textBox1959, "textBox1959");
            this.textBox1959.Name = "textBox1959";
            // 
            // textBox1960
            // 
            resources.ApplyResources(this.textBox1960, "textBox1960");
            this.textBox1960.Name = "textBox1960";
            // 
            // textBox1961
            // 
            resources.ApplyResources(this.textBox1961, "textBox1961");
            this.textBox1961.Name = "textBox1961";
            // 
            // textBox1962
            // 
            resources.ApplyResources(this.textBox1962, "textBox1962");
            this.textBox1962.Name = "textBox1962";
            // 
            // textBox1963
            // 
            resources.ApplyResources(this.textBox1963, "textBox1963");
            this.textBox1963.Name = "textBox1963";
            // 
            // textBox1964
            // 
            resources.ApplyResources(this.textBox1964, "textBox1964");
            this.textBox1964.Name = "textBox1964";
            // 
            // textBox1965
            // 
            resources.ApplyResources(this.textBox1965, "textBox1965");
            this.textBox1965.Name = "textBox1965";
            // 
            // textBox1966
            // 
            resources.ApplyResources(this.textBox1966, "textBox1966");
            this.textBox1966.Name = "textBox1966";
            // 
            // textBox1967
            // 
            resources.ApplyResources(this.textBox1967, "textBox1967");
            this.textBox1967.Name = "textBox1967";
            // 
            // textBox1968
            // 
            resources.ApplyResources(this.textBox1968, "textBox1968");
            this.textBox1968.Name = "textBox1968";
            // 
            // textBox1969
            // 
            resources.ApplyResources(this.textBox1969, "textBox1969");
            this.textBox1969.Name = "textBox1969";
            // 
            // textBox1970
            // 
            resources.ApplyResources(this.textBox1970, "textBox1970");
            this.textBox1970.Name = "textBox1970";
            // 
            // textBox1931
            // 
            resources.ApplyResources(this.textBox1931, "textBox1931");
            this.textBox1931.Name = "textBox1931";
            // 
            // textBox1932
            // 
            resources.ApplyResources(this.textBox1932, "textBox1932");
            this.textBox1932.Name = "textBox1932";
            // 
            // textBox1933
            // 
            resources.ApplyResources(this.textBox1933, "textBox1933");
            this.textBox1933.Name = "textBox1933";
            // 
            // textBox1934
            // 
            resources.ApplyResources(this.textBox1934, "textBox1934");
            this.textBox1934.Name = "textBox1934";
            // 
            // textBox1935
            // 
            resources.ApplyResources(this.textBox1935, "textBox1935");
            this.textBox1935.Name = "textBox1935";
            // 
            // textBox1936
            // 
            resources.ApplyResources(this.textBox1936, "textBox1936");
            this.textBox1936.Name = "textBox1936";
            // 
            // textBox1937
            // 
            resources.ApplyResources(this.textBox1937, "textBox1937");
            this.textBox1937.Name = "textBox1937";
            // 
            // textBox1938
            // 
            resources.ApplyResources(this.textBox1938, "textBox1938");
            this.textBox1938.Name = "textBox1938";
            // 
            // textBox1939
            // 
            resources.ApplyResources(this.textBox1939, "textBox1939");
            this.textBox1939.Name = "textBox1939";
            // 
            // textBox1940
            // 
            resources.ApplyResources(this.textBox1940, "textBox1940");
            this.textBox1940.Name = "textBox1940";
            // 
            // textBox1941
            // 
            resources.ApplyResources(this.textBox1941, "textBox1941");
            this.textBox1941.Name = "textBox1941";
            // 
            // textBox1942
            // 
            resources.ApplyResources(this.textBox1942, "textBox1942");
            this.textBox1942.Name = "textBox1942";
            // 
            // textBox1943
            // 
            resources.ApplyResources(this.textBox1943, "textBox1943");
            this.textBox1943.Name = "textBox1943";
            // 
            // textBox1944
            // 
            resources.ApplyResources(this.textBox1944, "textBox1944");
            this.textBox1944.Name = "textBox1944";
            // 
            // textBox1945
            // 
            resources.ApplyResources(this.textBox1945, "textBox1945");
            this.textBox1945.Name = "textBox1945";
            // 
            // textBox1946
            // 
            resources.ApplyResources(this.textBox1946, "textBox1946");
            this.textBox1946.Name = "textBox1946";
            // 
            // textBox1947
            // 
            resources.ApplyResources(this.textBox1947, "textBox1947");
            this.textBox1947.Name = "textBox1947";
            // 
            // textBox1948
            // 
            resources.ApplyResources(this.textBox1948, "textBox1948");
            this.textBox1948.Name = "textBox1948";
            // 
            // textBox1949
            // 
            resources.ApplyResources(this.textBox1949, "textBox1949");
            this.textBox1949.Name = "textBox1949";
            // 
            // textBox1950
            // 
            resources.ApplyResources(this.textBox1950, "textBox1950");
            this.textBox1950.Name = "textBox1950";
            // 
            // textBox1911
            // 
            resources.ApplyResources(this.textBox1911, "textBox1911");
            this.textBox1911.Name = "textBox1911";
            // 
            // textBox1912
            // 
            resources.ApplyResources(this.textBox1912, "textBox1912");
            this.textBox1912.Name = "textBox1912";
            // 
            // textBox1913
            // 
            resources.ApplyResources(this.textBox1913, "textBox1913");
            this.textBox1913.Name = "textBox1913";
            // 
            // textBox1914
            // 
            resources.ApplyResources(this.textBox1914, "textBox1914");
            this.textBox1914.Name = "textBox1914";
            // 
            // textBox1915
            // 
            resources.ApplyResources(this.textBox1915, "textBox1915");
            this.textBox1915.Name = "textBox1915";
            // 
            // textBox1916
            // 
            resources.ApplyResources(this.textBox1916, "textBox1916");
            this.textBox1916.Name = "textBox1916";
            // 
            // textBox1917
            // 
            resources.ApplyResources(this.textBox1917, "textBox1917");
            this.textBox1917.Name = "textBox1917";
            // 
            // textBox1918
            // 
            resources.ApplyResources(this.textBox1918, "textBox1918");
            this.textBox1918.Name = "textBox1918";
            // 
            // textBox1919
            // 
            resources.ApplyResources(this.textBox1919, "textBox1919");
            this.textBox1919.Name = "textBox1919";
            // 
            // textBox1920
            // 
            resources.ApplyResources(this.textBox1920, "textBox1920");
            this.textBox1920.Name = "textBox1920";
            // 
            // textBox1921
            // 
            resources.ApplyResources(this.textBox1921, "textBox1921");
            this.textBox1921.Name = "textBox1921";
            // 
            // textBox1922
            // 
            resources.ApplyResources(this.textBox1922, "textBox1922");
            this.textBox1922.Name = "textBox1922";
            // 
            // textBox1923
            // 
            resources.ApplyResources(this.textBox1923, "textBox1923");
            this.textBox1923.Name = "textBox1923";
            // 
            // textBox1924
            // 
            resources.ApplyResources(this.textBox1924, "textBox1924");
            this.textBox1924.Name = "textBox1924";
            // 
            // textBox1925
            // 
            resources.ApplyResources(this.textBox1925, "textBox1925");
            this.textBox1925.Name = "textBox1925";
            // 
            // textBox1926
            // 
            resources.ApplyResources(this.textBox1926, "textBox1926");
            this.textBox1926.Name = "textBox1926";
            // 
            // textBox1927
            // 
            resources.ApplyResources(this.textBox1927, "textBox1927");
            this.textBox1927.Name = "textBox1927";
            // 
            // textBox1928
            // 
            resources.ApplyResources(this.textBox1928, "textBox1928");
            this.textBox1928.Name = "textBox1928";
            // 
            // textBox1929
            // 
            resources.ApplyResources(this.textBox1929, "textBox1929");
            this.textBox1929.Name = "textBox1929";
            // 
            // textBox1930
            // 
            resources.ApplyResources(this.textBox1930, "textBox1930");
            this.textBox1930.Name = "textBox1930";
            // 
            // textBox1891
            // 
            resources.ApplyResources(this.textBox1891, "textBox1891");
            this.textBox1891.Name = "textBox1891";
            // 
            // textBox1892
            // 
            resources.ApplyResources(this.textBox1892, "textBox1892");
            this.textBox1892.Name = "textBox1892";
            // 
            // textBox1893
            // 
            resources.ApplyResources(this.textBox1893, "textBox1893");
            this.textBox1893.Name = "textBox1893";
            // 
            // textBox1894
            // 
            resources.ApplyResources(this.textBox1894, "textBox1894");
            this.textBox1894.Name = "textBox1894";
            // 
            // textBox1895
            // 
            resources.ApplyResources(this.textBox1895, "textBox1895");
            this.textBox1895.Name = "textBox1895";
            // 
            // textBox1896
            // 
            resources.ApplyResources(this.textBox1896, "textBox1896");
            this.textBox1896.Name = "textBox1896";
            // 
            // textBox1897
            // 
            resources.ApplyResources(this.textBox1897, "textBox1897");
            this.textBox1897.Name = "textBox1897";
            // 
            // textBox1898
            // 
            resources.ApplyResources(this.textBox1898, "textBox1898");
            this.textBox1898.Name = "textBox1898";
            // 
            // textBox1899
            // 
            resources.ApplyResources(this.textBox1899, "textBox1899");
            this.textBox1899.Name = "textBox1899";
            // 
            // textBox1900
            // 
            resources.ApplyResources(this.textBox1900, "textBox1900");
            this.textBox1900.Name = "textBox1900";
            // 
            // textBox1901
            // 
            resources.ApplyResources(this.textBox1901, "textBox1901");
            this.textBox1901.Name = "textBox1901";
            // 
            // textBox1902
            // 
            resources.ApplyResources(this.textBox1902, "textBox1902");
            this.textBox1902.Name = "textBox1902";
            // 
            // textBox1903
            // 
            resources.ApplyResources(this.textBox1903, "textBox1903");
            this.textBox1903.Name = "textBox1903";
            // 
            // textBox1904
            // 
            resources.ApplyResources(this.textBox1904, "textBox1904");
            this.textBox1904.Name = "textBox1904";
            // 
            // textBox1905
            // 
            resources.ApplyResources(this.textBox1905, "textBox1905");
            this.textBox1905.Name = "textBox1905";
            // 
            // textBox1906
            // 
            resources.ApplyResources(this.textBox1906, "textBox1906");
            this.textBox1906.Name = "textBox1906";
            // 
            // textBox1907
            // 
            resources.ApplyResources(this.textBox1907, "textBox1907");
            this.textBox1907.Name = "textBox1907";
            // 
            // textBox1908
            // 
            resources.ApplyResources(this.textBox1908, "textBox1908");
            this.textBox1908.Name = "textBox1908";
            // 
            // textBox1909
            // 
            resources.ApplyResources(this.textBox1909, "textBox1909");
            this.textBox1909.Name = "textBox1909";
            // 
            // textBox1910
            // 
            resources.ApplyResources(this.textBox1910, "textBox1910");
            this.textBox1910.Name = "textBox1910";
            // 
            // textBox1871
            // 
            resources.ApplyResources(this.textBox1871, "textBox1871");
            this.textBox1871.Name = "textBox1871";
            // 
            // textBox1872
            // 
            resources.ApplyResources(this.textBox1872, "textBox1872");
            this.textBox1872.Name = "textBox1872";
            // 
            // textBox1873
            // 
            resources.ApplyResources(this.textBox1873, "textBox1873");
            this.textBox1873.Name = "textBox1873";
            // 
            // textBox1874
            // 
            resources.ApplyResources(this.textBox1874, "textBox1874");
            this.textBox1874.Name = "textBox1874";
            // 
            // textBox1875
            // 
            resources.ApplyResources(this.textBox1875, "textBox1875");
            this.textBox1875.Name = "textBox1875";
            // 
            // textBox1876
            // 
            resources.ApplyResources(this.textBox1876, "textBox1876");
            this.textBox1876.Name = "textBox1876";
            // 
            // textBox1877
            // 
            resources.ApplyResources(this.textBox1877, "textBox1877");
            this.textBox1877.Name = "textBox1877";
            // 
            // textBox1878
            // 
            resources.ApplyResources(this.textBox1878, "textBox1878");
            this.textBox1878.Name = "textBox1878";
            // 
            // textBox1879
            // 
            resources.ApplyResources(this.textBox1879, "textBox1879");
            this.textBox1879.Name = "textBox1879";
            // 
            // textBox1880
            // 
            resources.ApplyResources(this.textBox1880, "textBox1880");
            this.textBox1880.Name = "textBox1880";
            // 
            // textBox1881
            // 
            resources.ApplyResources(this.textBox1881, "textBox1881");
            this.textBox1881.Name = "textBox1881";
            // 
            // textBox1882
            // 
            resources.ApplyResources(this.textBox1882, "textBox1882");
            this.textBox1882.Name = "textBox1882";
            // 
            // textBox1883
            // 
            resources.ApplyResources(this.textBox1883, "textBox1883");
            this.textBox1883.Name = "textBox1883";
            // 
            // textBox1884
            // 
            resources.ApplyResources(this.textBox1884, "textBox1884");
            this.textBox1884.Name = "textBox1884";
            // 
            // textBox1885
            // 
            resources.ApplyResources(this.textBox1885, "textBox1885");
            this.textBox1885.Name = "textBox1885";
            // 
            // textBox1886
            // 
            resources.ApplyResources(this.textBox1886, "textBox1886");
            this.textBox1886.Name = "textBox1886";
            // 
            // textBox1887
            // 
            resources.ApplyResources(this.textBox1887, "textBox1887");
            this.textBox1887.Name = "textBox1887";
            // 
            // textBox1888
            // 
            resources.ApplyResources(this.textBox1888, "textBox1888");
        }
        #endregion
    }
}
