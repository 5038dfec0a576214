/*
 * Builds a window of 2000 read-only keypad boxes spread over tab pages and repaints them from
 * base-station readings handed in through showTestPage. The constructor places each box by the
 * number at the end of its Name and records it in keypads, so later code reaches a keypad's box by
 * index rather than by field. showTestPage moves itself onto the UI thread when needed, resets
 * every box and then paints the boxes of keypads that voted. The menu items start and stop polling
 * through the shared Session, closing the window stops a running poll, and Previous and Next only
 * forward to the session.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ShowSessionMgr
{
    /// <summary>
    /// Keypad test window: while it is open the session runs in test mode, and each vote of a
    /// base station shows in the box of its keypad (1 to 2000, 250 a page), coloured by the
    /// keypad's battery level. Previous/Next step through the base stations.
    /// </summary>
    public partial class TestTool : Form
    {
        /// <summary>
        /// Keypads per tab page. The constructor takes a box's slot on its page as (keypad − 1) %
        /// KEYPADSPERPAGE, so keypads 1, 251, 501 and so on all sit in the top-left corner of their
        /// pages. The keypads array is sized as eight pages of this, 2000 boxes.
        /// </summary>
        private const int KEYPADSPERPAGE = 250;
        /// <summary>
        /// Boxes per row. With 250 per page this gives 12 full rows of 20 and a thirteenth row of
        /// 10, so the last row on every page is half filled.
        /// </summary>
        private const int COLUMNS = 20;

        /// <summary>
        /// The session this window drives. It is given in the constructor and used by the close and
        /// menu handlers to stop and start polling, and by the Previous and Next buttons.
        /// </summary>
        private Session session;
        /// <summary>
        /// Keypad boxes indexed by keypad number minus one: index 0 is keypad 1 and index 1999 is
        /// keypad 2000. The constructor fills it from the controls on the tab pages, and
        /// showTestPage walks it instead of the named fields. A slot stays null if no TextBox with
        /// that number is found on a page.
        /// </summary>
        private TextBox[] keypads = new TextBox[8 * KEYPADSPERPAGE];

        /// <summary>
        /// Container for components that are disposed with the form; Dispose releases it only when
        /// it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Tab control whose pages hold the keypad boxes. The constructor walks
        /// tabControl1.TabPages, so a page not added to it is never laid out or indexed.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tab100, tab300, tabPage1, tabPage2, tabPage3, tabPage4, tabPage5, tabPage6;
        private Panel panel1;
        /// <summary>
        /// label1 to label4 receive the station details in showTestPage.
        /// </summary>
        private Label label1, label2, label3, label4, label5;
        /// <summary>
        /// Previous and Next buttons; their handlers only forward to the session.
        /// </summary>
        private Button buttonPrevious, buttonNext;
        private MenuStrip menuStrip1;
        /// <summary>
        /// Form1_Load and the two click handlers keep these in step: start enabled and stop
        /// disabled when idle, and the reverse after a successful start.
        /// </summary>
        private ToolStripMenuItem startPollingToolStripMenuItem, stopPollingToolStripMenuItem;
        /// <summary>
        /// One field per keypad box, textBox1 to textBox2000. The constructor does not use these
        /// fields; it reads the number from the end of each control's Name, so a box's Name, not
        /// its field, decides which keypad it shows.
        /// </summary>
        private TextBox textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7, textBox8, textBox9, textBox10, textBox11, textBox12, textBox13, textBox14, textBox15, textBox16, textBox17, textBox18, textBox19, textBox20;
        private TextBox textBox21, textBox22, textBox23, textBox24, textBox25, textBox26, textBox27, textBox28, textBox29, textBox30, textBox31, textBox32, textBox33, textBox34, textBox35, textBox36, textBox37, textBox38, textBox39, textBox40;
        private TextBox textBox41, textBox42, textBox43, textBox44, textBox45, textBox46, textBox47, textBox48, textBox49, textBox50, textBox51, textBox52, textBox53, textBox54, textBox55, textBox56, textBox57, textBox58, textBox59, textBox60;
        private TextBox textBox61, textBox62, textBox63, textBox64, textBox65, textBox66, textBox67, textBox68, textBox69, textBox70, textBox71, textBox72, textBox73, textBox74, textBox75, textBox76, textBox77, textBox78, textBox79, textBox80;
        private TextBox textBox81, textBox82, textBox83, textBox84, textBox85, textBox86, textBox87, textBox88, textBox89, textBox90, textBox91, textBox92, textBox93, textBox94, textBox95, textBox96, textBox97, textBox98, textBox99, textBox100;
        private TextBox textBox101, textBox102, textBox103, textBox104, textBox105, textBox106, textBox107, textBox108, textBox109, textBox110, textBox111, textBox112, textBox113, textBox114, textBox115, textBox116, textBox117, textBox118, textBox119, textBox120;
        private TextBox textBox121, textBox122, textBox123, textBox124, textBox125, textBox126, textBox127, textBox128, textBox129, textBox130, textBox131, textBox132, textBox133, textBox134, textBox135, textBox136, textBox137, textBox138, textBox139, textBox140;
        private TextBox textBox141, textBox142, textBox143, textBox144, textBox145, textBox146, textBox147, textBox148, textBox149, textBox150, textBox151, textBox152, textBox153, textBox154, textBox155, textBox156, textBox157, textBox158, textBox159, textBox160;
        private TextBox textBox161, textBox162, textBox163, textBox164, textBox165, textBox166, textBox167, textBox168, textBox169, textBox170, textBox171, textBox172, textBox173, textBox174, textBox175, textBox176, textBox177, textBox178, textBox179, textBox180;
        private TextBox textBox181, textBox182, textBox183, textBox184, textBox185, textBox186, textBox187, textBox188, textBox189, textBox190, textBox191, textBox192, textBox193, textBox194, textBox195, textBox196, textBox197, textBox198, textBox199, textBox200;
        private TextBox textBox201, textBox202, textBox203, textBox204, textBox205, textBox206, textBox207, textBox208, textBox209, textBox210, textBox211, textBox212, textBox213, textBox214, textBox215, textBox216, textBox217, textBox218, textBox219, textBox220;
        private TextBox textBox221, textBox222, textBox223, textBox224, textBox225, textBox226, textBox227, textBox228, textBox229, textBox230, textBox231, textBox232, textBox233, textBox234, textBox235, textBox236, textBox237, textBox238, textBox239, textBox240;
        private TextBox textBox241, textBox242, textBox243, textBox244, textBox245, textBox246, textBox247, textBox248, textBox249, textBox250, textBox251, textBox252, textBox253, textBox254, textBox255, textBox256, textBox257, textBox258, textBox259, textBox260;
        private TextBox textBox261, textBox262, textBox263, textBox264, textBox265, textBox266, textBox267, textBox268, textBox269, textBox270, textBox271, textBox272, textBox273, textBox274, textBox275, textBox276, textBox277, textBox278, textBox279, textBox280;
        private TextBox textBox281, textBox282, textBox283, textBox284, textBox285, textBox286, textBox287, textBox288, textBox289, textBox290, textBox291, textBox292, textBox293, textBox294, textBox295, textBox296, textBox297, textBox298, textBox299, textBox300;
        private TextBox textBox301, textBox302, textBox303, textBox304, textBox305, textBox306, textBox307, textBox308, textBox309, textBox310, textBox311, textBox312, textBox313, textBox314, textBox315, textBox316, textBox317, textBox318, textBox319, textBox320;
        private TextBox textBox321, textBox322, textBox323, textBox324, textBox325, textBox326, textBox327, textBox328, textBox329, textBox330, textBox331, textBox332, textBox333, textBox334, textBox335, textBox336, textBox337, textBox338, textBox339, textBox340;
        private TextBox textBox341, textBox342, textBox343, textBox344, textBox345, textBox346, textBox347, textBox348, textBox349, textBox350, textBox351, textBox352, textBox353, textBox354, textBox355, textBox356, textBox357, textBox358, textBox359, textBox360;
        private TextBox textBox361, textBox362, textBox363, textBox364, textBox365, textBox366, textBox367, textBox368, textBox369, textBox370, textBox371, textBox372, textBox373, textBox374, textBox375, textBox376, textBox377, textBox378, textBox379, textBox380;
        private TextBox textBox381, textBox382, textBox383, textBox384, textBox385, textBox386, textBox387, textBox388, textBox389, textBox390, textBox391, textBox392, textBox393, textBox394, textBox395, textBox396, textBox397, textBox398, textBox399, textBox400;
        private TextBox textBox401, textBox402, textBox403, textBox404, textBox405, textBox406, textBox407, textBox408, textBox409, textBox410, textBox411, textBox412, textBox413, textBox414, textBox415, textBox416, textBox417, textBox418, textBox419, textBox420;
        private TextBox textBox421, textBox422, textBox423, textBox424, textBox425, textBox426, textBox427, textBox428, textBox429, textBox430, textBox431, textBox432, textBox433, textBox434, textBox435, textBox436, textBox437, textBox438, textBox439, textBox440;
        private TextBox textBox441, textBox442, textBox443, textBox444, textBox445, textBox446, textBox447, textBox448, textBox449, textBox450, textBox451, textBox452, textBox453, textBox454, textBox455, textBox456, textBox457, textBox458, textBox459, textBox460;
        private TextBox textBox461, textBox462, textBox463, textBox464, textBox465, textBox466, textBox467, textBox468, textBox469, textBox470, textBox471, textBox472, textBox473, textBox474, textBox475, textBox476, textBox477, textBox478, textBox479, textBox480;
        private TextBox textBox481, textBox482, textBox483, textBox484, textBox485, textBox486, textBox487, textBox488, textBox489, textBox490, textBox491, textBox492, textBox493, textBox494, textBox495, textBox496, textBox497, textBox498, textBox499, textBox500;
        private TextBox textBox501, textBox502, textBox503, textBox504, textBox505, textBox506, textBox507, textBox508, textBox509, textBox510, textBox511, textBox512, textBox513, textBox514, textBox515, textBox516, textBox517, textBox518, textBox519, textBox520;
        private TextBox textBox521, textBox522, textBox523, textBox524, textBox525, textBox526, textBox527, textBox528, textBox529, textBox530, textBox531, textBox532, textBox533, textBox534, textBox535, textBox536, textBox537, textBox538, textBox539, textBox540;
        private TextBox textBox541, textBox542, textBox543, textBox544, textBox545, textBox546, textBox547, textBox548, textBox549, textBox550, textBox551, textBox552, textBox553, textBox554, textBox555, textBox556, textBox557, textBox558, textBox559, textBox560;
        private TextBox textBox561, textBox562, textBox563, textBox564, textBox565, textBox566, textBox567, textBox568, textBox569, textBox570, textBox571, textBox572, textBox573, textBox574, textBox575, textBox576, textBox577, textBox578, textBox579, textBox580;
        private TextBox textBox581, textBox582, textBox583, textBox584, textBox585, textBox586, textBox587, textBox588, textBox589, textBox590, textBox591, textBox592, textBox593, textBox594, textBox595, textBox596, textBox597, textBox598, textBox599, textBox600;
        private TextBox textBox601, textBox602, textBox603, textBox604, textBox605, textBox606, textBox607, textBox608, textBox609, textBox610, textBox611, textBox612, textBox613, textBox614, textBox615, textBox616, textBox617, textBox618, textBox619, textBox620;
        private TextBox textBox621, textBox622, textBox623, textBox624, textBox625, textBox626, textBox627, textBox628, textBox629, textBox630, textBox631, textBox632, textBox633, textBox634, textBox635, textBox636, textBox637, textBox638, textBox639, textBox640;
        private TextBox textBox641, textBox642, textBox643, textBox644, textBox645, textBox646, textBox647, textBox648, textBox649, textBox650, textBox651, textBox652, textBox653, textBox654, textBox655, textBox656, textBox657, textBox658, textBox659, textBox660;
        private TextBox textBox661, textBox662, textBox663, textBox664, textBox665, textBox666, textBox667, textBox668, textBox669, textBox670, textBox671, textBox672, textBox673, textBox674, textBox675, textBox676, textBox677, textBox678, textBox679, textBox680;
        private TextBox textBox681, textBox682, textBox683, textBox684, textBox685, textBox686, textBox687, textBox688, textBox689, textBox690, textBox691, textBox692, textBox693, textBox694, textBox695, textBox696, textBox697, textBox698, textBox699, textBox700;
        private TextBox textBox701, textBox702, textBox703, textBox704, textBox705, textBox706, textBox707, textBox708, textBox709, textBox710, textBox711, textBox712, textBox713, textBox714, textBox715, textBox716, textBox717, textBox718, textBox719, textBox720;
        private TextBox textBox721, textBox722, textBox723, textBox724, textBox725, textBox726, textBox727, textBox728, textBox729, textBox730, textBox731, textBox732, textBox733, textBox734, textBox735, textBox736, textBox737, textBox738, textBox739, textBox740;
        private TextBox textBox741, textBox742, textBox743, textBox744, textBox745, textBox746, textBox747, textBox748, textBox749, textBox750, textBox751, textBox752, textBox753, textBox754, textBox755, textBox756, textBox757, textBox758, textBox759, textBox760;
        private TextBox textBox761, textBox762, textBox763, textBox764, textBox765, textBox766, textBox767, textBox768, textBox769, textBox770, textBox771, textBox772, textBox773, textBox774, textBox775, textBox776, textBox777, textBox778, textBox779, textBox780;
        private TextBox textBox781, textBox782, textBox783, textBox784, textBox785, textBox786, textBox787, textBox788, textBox789, textBox790, textBox791, textBox792, textBox793, textBox794, textBox795, textBox796, textBox797, textBox798, textBox799, textBox800;
        private TextBox textBox801, textBox802, textBox803, textBox804, textBox805, textBox806, textBox807, textBox808, textBox809, textBox810, textBox811, textBox812, textBox813, textBox814, textBox815, textBox816, textBox817, textBox818, textBox819, textBox820;
        private TextBox textBox821, textBox822, textBox823, textBox824, textBox825, textBox826, textBox827, textBox828, textBox829, textBox830, textBox831, textBox832, textBox833, textBox834, textBox835, textBox836, textBox837, textBox838, textBox839, textBox840;
        private TextBox textBox841, textBox842, textBox843, textBox844, textBox845, textBox846, textBox847, textBox848, textBox849, textBox850, textBox851, textBox852, textBox853, textBox854, textBox855, textBox856, textBox857, textBox858, textBox859, textBox860;
        private TextBox textBox861, textBox862, textBox863, textBox864, textBox865, textBox866, textBox867, textBox868, textBox869, textBox870, textBox871, textBox872, textBox873, textBox874, textBox875, textBox876, textBox877, textBox878, textBox879, textBox880;
        private TextBox textBox881, textBox882, textBox883, textBox884, textBox885, textBox886, textBox887, textBox888, textBox889, textBox890, textBox891, textBox892, textBox893, textBox894, textBox895, textBox896, textBox897, textBox898, textBox899, textBox900;
        private TextBox textBox901, textBox902, textBox903, textBox904, textBox905, textBox906, textBox907, textBox908, textBox909, textBox910, textBox911, textBox912, textBox913, textBox914, textBox915, textBox916, textBox917, textBox918, textBox919, textBox920;
        private TextBox textBox921, textBox922, textBox923, textBox924, textBox925, textBox926, textBox927, textBox928, textBox929, textBox930, textBox931, textBox932, textBox933, textBox934, textBox935, textBox936, textBox937, textBox938, textBox939, textBox940;
        private TextBox textBox941, textBox942, textBox943, textBox944, textBox945, textBox946, textBox947, textBox948, textBox949, textBox950, textBox951, textBox952, textBox953, textBox954, textBox955, textBox956, textBox957, textBox958, textBox959, textBox960;
        private TextBox textBox961, textBox962, textBox963, textBox964, textBox965, textBox966, textBox967, textBox968, textBox969, textBox970, textBox971, textBox972, textBox973, textBox974, textBox975, textBox976, textBox977, textBox978, textBox979, textBox980;
        private TextBox textBox981, textBox982, textBox983, textBox984, textBox985, textBox986, textBox987, textBox988, textBox989, textBox990, textBox991, textBox992, textBox993, textBox994, textBox995, textBox996, textBox997, textBox998, textBox999, textBox1000;
        private TextBox textBox1001, textBox1002, textBox1003, textBox1004, textBox1005, textBox1006, textBox1007, textBox1008, textBox1009, textBox1010, textBox1011, textBox1012, textBox1013, textBox1014, textBox1015, textBox1016, textBox1017, textBox1018, textBox1019, textBox1020;
        private TextBox textBox1021, textBox1022, textBox1023, textBox1024, textBox1025, textBox1026, textBox1027, textBox1028, textBox1029, textBox1030, textBox1031, textBox1032, textBox1033, textBox1034, textBox1035, textBox1036, textBox1037, textBox1038, textBox1039, textBox1040;
        private TextBox textBox1041, textBox1042, textBox1043, textBox1044, textBox1045, textBox1046, textBox1047, textBox1048, textBox1049, textBox1050, textBox1051, textBox1052, textBox1053, textBox1054, textBox1055, textBox1056, textBox1057, textBox1058, textBox1059, textBox1060;
        private TextBox textBox1061, textBox1062, textBox1063, textBox1064, textBox1065, textBox1066, textBox1067, textBox1068, textBox1069, textBox1070, textBox1071, textBox1072, textBox1073, textBox1074, textBox1075, textBox1076, textBox1077, textBox1078, textBox1079, textBox1080;
        private TextBox textBox1081, textBox1082, textBox1083, textBox1084, textBox1085, textBox1086, textBox1087, textBox1088, textBox1089, textBox1090, textBox1091, textBox1092, textBox1093, textBox1094, textBox1095, textBox1096, textBox1097, textBox1098, textBox1099, textBox1100;
        private TextBox textBox1101, textBox1102, textBox1103, textBox1104, textBox1105, textBox1106, textBox1107, textBox1108, textBox1109, textBox1110, textBox1111, textBox1112, textBox1113, textBox1114, textBox1115, textBox1116, textBox1117, textBox1118, textBox1119, textBox1120;
        private TextBox textBox1121, textBox1122, textBox1123, textBox1124, textBox1125, textBox1126, textBox1127, textBox1128, textBox1129, textBox1130, textBox1131, textBox1132, textBox1133, textBox1134, textBox1135, textBox1136, textBox1137, textBox1138, textBox1139, textBox1140;
        private TextBox textBox1141, textBox1142, textBox1143, textBox1144, textBox1145, textBox1146, textBox1147, textBox1148, textBox1149, textBox1150, textBox1151, textBox1152, textBox1153, textBox1154, textBox1155, textBox1156, textBox1157, textBox1158, textBox1159, textBox1160;
        private TextBox textBox1161, textBox1162, textBox1163, textBox1164, textBox1165, textBox1166, textBox1167, textBox1168, textBox1169, textBox1170, textBox1171, textBox1172, textBox1173, textBox1174, textBox1175, textBox1176, textBox1177, textBox1178, textBox1179, textBox1180;
        private TextBox textBox1181, textBox1182, textBox1183, textBox1184, textBox1185, textBox1186, textBox1187, textBox1188, textBox1189, textBox1190, textBox1191, textBox1192, textBox1193, textBox1194, textBox1195, textBox1196, textBox1197, textBox1198, textBox1199, textBox1200;
        private TextBox textBox1201, textBox1202, textBox1203, textBox1204, textBox1205, textBox1206, textBox1207, textBox1208, textBox1209, textBox1210, textBox1211, textBox1212, textBox1213, textBox1214, textBox1215, textBox1216, textBox1217, textBox1218, textBox1219, textBox1220;
        private TextBox textBox1221, textBox1222, textBox1223, textBox1224, textBox1225, textBox1226, textBox1227, textBox1228, textBox1229, textBox1230, textBox1231, textBox1232, textBox1233, textBox1234, textBox1235, textBox1236, textBox1237, textBox1238, textBox1239, textBox1240;
        private TextBox textBox1241, textBox1242, textBox1243, textBox1244, textBox1245, textBox1246, textBox1247, textBox1248, textBox1249, textBox1250, textBox1251, textBox1252, textBox1253, textBox1254, textBox1255, textBox1256, textBox1257, textBox1258, textBox1259, textBox1260;
        private TextBox textBox1261, textBox1262, textBox1263, textBox1264, textBox1265, textBox1266, textBox1267, textBox1268, textBox1269, textBox1270, textBox1271, textBox1272, textBox1273, textBox1274, textBox1275, textBox1276, textBox1277, textBox1278, textBox1279, textBox1280;
        private TextBox textBox1281, textBox1282, textBox1283, textBox1284, textBox1285, textBox1286, textBox1287, textBox1288, textBox1289, textBox1290, textBox1291, textBox1292, textBox1293, textBox1294, textBox1295, textBox1296, textBox1297, textBox1298, textBox1299, textBox1300;
        private TextBox textBox1301, textBox1302, textBox1303, textBox1304, textBox1305, textBox1306, textBox1307, textBox1308, textBox1309, textBox1310, textBox1311, textBox1312, textBox1313, textBox1314, textBox1315, textBox1316, textBox1317, textBox1318, textBox1319, textBox1320;
        private TextBox textBox1321, textBox1322, textBox1323, textBox1324, textBox1325, textBox1326, textBox1327, textBox1328, textBox1329, textBox1330, textBox1331, textBox1332, textBox1333, textBox1334, textBox1335, textBox1336, textBox1337, textBox1338, textBox1339, textBox1340;
        private TextBox textBox1341, textBox1342, textBox1343, textBox1344, textBox1345, textBox1346, textBox1347, textBox1348, textBox1349, textBox1350, textBox1351, textBox1352, textBox1353, textBox1354, textBox1355, textBox1356, textBox1357, textBox1358, textBox1359, textBox1360;
        private TextBox textBox1361, textBox1362, textBox1363, textBox1364, textBox1365, textBox1366, textBox1367, textBox1368, textBox1369, textBox1370, textBox1371, textBox1372, textBox1373, textBox1374, textBox1375, textBox1376, textBox1377, textBox1378, textBox1379, textBox1380;
        private TextBox textBox1381, textBox1382, textBox1383, textBox1384, textBox1385, textBox1386, textBox1387, textBox1388, textBox1389, textBox1390, textBox1391, textBox1392, textBox1393, textBox1394, textBox1395, textBox1396, textBox1397, textBox1398, textBox1399, textBox1400;
        private TextBox textBox1401, textBox1402, textBox1403, textBox1404, textBox1405, textBox1406, textBox1407, textBox1408, textBox1409, textBox1410, textBox1411, textBox1412, textBox1413, textBox1414, textBox1415, textBox1416, textBox1417, textBox1418, textBox1419, textBox1420;
        private TextBox textBox1421, textBox1422, textBox1423, textBox1424, textBox1425, textBox1426, textBox1427, textBox1428, textBox1429, textBox1430, textBox1431, textBox1432, textBox1433, textBox1434, textBox1435, textBox1436, textBox1437, textBox1438, textBox1439, textBox1440;
        private TextBox textBox1441, textBox1442, textBox1443, textBox1444, textBox1445, textBox1446, textBox1447, textBox1448, textBox1449, textBox1450, textBox1451, textBox1452, textBox1453, textBox1454, textBox1455, textBox1456, textBox1457, textBox1458, textBox1459, textBox1460;
        private TextBox textBox1461, textBox1462, textBox1463, textBox1464, textBox1465, textBox1466, textBox1467, textBox1468, textBox1469, textBox1470, textBox1471, textBox1472, textBox1473, textBox1474, textBox1475, textBox1476, textBox1477, textBox1478, textBox1479, textBox1480;
        private TextBox textBox1481, textBox1482, textBox1483, textBox1484, textBox1485, textBox1486, textBox1487, textBox1488, textBox1489, textBox1490, textBox1491, textBox1492, textBox1493, textBox1494, textBox1495, textBox1496, textBox1497, textBox1498, textBox1499, textBox1500;
        private TextBox textBox1501, textBox1502, textBox1503, textBox1504, textBox1505, textBox1506, textBox1507, textBox1508, textBox1509, textBox1510, textBox1511, textBox1512, textBox1513, textBox1514, textBox1515, textBox1516, textBox1517, textBox1518, textBox1519, textBox1520;
        private TextBox textBox1521, textBox1522, textBox1523, textBox1524, textBox1525, textBox1526, textBox1527, textBox1528, textBox1529, textBox1530, textBox1531, textBox1532, textBox1533, textBox1534, textBox1535, textBox1536, textBox1537, textBox1538, textBox1539, textBox1540;
        private TextBox textBox1541, textBox1542, textBox1543, textBox1544, textBox1545, textBox1546, textBox1547, textBox1548, textBox1549, textBox1550, textBox1551, textBox1552, textBox1553, textBox1554, textBox1555, textBox1556, textBox1557, textBox1558, textBox1559, textBox1560;
        private TextBox textBox1561, textBox1562, textBox1563, textBox1564, textBox1565, textBox1566, textBox1567, textBox1568, textBox1569, textBox1570, textBox1571, textBox1572, textBox1573, textBox1574, textBox1575, textBox1576, textBox1577, textBox1578, textBox1579, textBox1580;
        private TextBox textBox1581, textBox1582, textBox1583, textBox1584, textBox1585, textBox1586, textBox1587, textBox1588, textBox1589, textBox1590, textBox1591, textBox1592, textBox1593, textBox1594, textBox1595, textBox1596, textBox1597, textBox1598, textBox1599, textBox1600;
        private TextBox textBox1601, textBox1602, textBox1603, textBox1604, textBox1605, textBox1606, textBox1607, textBox1608, textBox1609, textBox1610, textBox1611, textBox1612, textBox1613, textBox1614, textBox1615, textBox1616, textBox1617, textBox1618, textBox1619, textBox1620;
        private TextBox textBox1621, textBox1622, textBox1623, textBox1624, textBox1625, textBox1626, textBox1627, textBox1628, textBox1629, textBox1630, textBox1631, textBox1632, textBox1633, textBox1634, textBox1635, textBox1636, textBox1637, textBox1638, textBox1639, textBox1640;
        private TextBox textBox1641, textBox1642, textBox1643, textBox1644, textBox1645, textBox1646, textBox1647, textBox1648, textBox1649, textBox1650, textBox1651, textBox1652, textBox1653, textBox1654, textBox1655, textBox1656, textBox1657, textBox1658, textBox1659, textBox1660;
        private TextBox textBox1661, textBox1662, textBox1663, textBox1664, textBox1665, textBox1666, textBox1667, textBox1668, textBox1669, textBox1670, textBox1671, textBox1672, textBox1673, textBox1674, textBox1675, textBox1676, textBox1677, textBox1678, textBox1679, textBox1680;
        private TextBox textBox1681, textBox1682, textBox1683, textBox1684, textBox1685, textBox1686, textBox1687, textBox1688, textBox1689, textBox1690, textBox1691, textBox1692, textBox1693, textBox1694, textBox1695, textBox1696, textBox1697, textBox1698, textBox1699, textBox1700;
        private TextBox textBox1701, textBox1702, textBox1703, textBox1704, textBox1705, textBox1706, textBox1707, textBox1708, textBox1709, textBox1710, textBox1711, textBox1712, textBox1713, textBox1714, textBox1715, textBox1716, textBox1717, textBox1718, textBox1719, textBox1720;
        private TextBox textBox1721, textBox1722, textBox1723, textBox1724, textBox1725, textBox1726, textBox1727, textBox1728, textBox1729, textBox1730, textBox1731, textBox1732, textBox1733, textBox1734, textBox1735, textBox1736, textBox1737, textBox1738, textBox1739, textBox1740;
        private TextBox textBox1741, textBox1742, textBox1743, textBox1744, textBox1745, textBox1746, textBox1747, textBox1748, textBox1749, textBox1750, textBox1751, textBox1752, textBox1753, textBox1754, textBox1755, textBox1756, textBox1757, textBox1758, textBox1759, textBox1760;
        private TextBox textBox1761, textBox1762, textBox1763, textBox1764, textBox1765, textBox1766, textBox1767, textBox1768, textBox1769, textBox1770, textBox1771, textBox1772, textBox1773, textBox1774, textBox1775, textBox1776, textBox1777, textBox1778, textBox1779, textBox1780;
        private TextBox textBox1781, textBox1782, textBox1783, textBox1784, textBox1785, textBox1786, textBox1787, textBox1788, textBox1789, textBox1790, textBox1791, textBox1792, textBox1793, textBox1794, textBox1795, textBox1796, textBox1797, textBox1798, textBox1799, textBox1800;
        private TextBox textBox1801, textBox1802, textBox1803, textBox1804, textBox1805, textBox1806, textBox1807, textBox1808, textBox1809, textBox1810, textBox1811, textBox1812, textBox1813, textBox1814, textBox1815, textBox1816, textBox1817, textBox1818, textBox1819, textBox1820;
        private TextBox textBox1821, textBox1822, textBox1823, textBox1824, textBox1825, textBox1826, textBox1827, textBox1828, textBox1829, textBox1830, textBox1831, textBox1832, textBox1833, textBox1834, textBox1835, textBox1836, textBox1837, textBox1838, textBox1839, textBox1840;
        private TextBox textBox1841, textBox1842, textBox1843, textBox1844, textBox1845, textBox1846, textBox1847, textBox1848, textBox1849, textBox1850, textBox1851, textBox1852, textBox1853, textBox1854, textBox1855, textBox1856, textBox1857, textBox1858, textBox1859, textBox1860;
        private TextBox textBox1861, textBox1862, textBox1863, textBox1864, textBox1865, textBox1866, textBox1867, textBox1868, textBox1869, textBox1870, textBox1871, textBox1872, textBox1873, textBox1874, textBox1875, textBox1876, textBox1877, textBox1878, textBox1879, textBox1880;
        private TextBox textBox1881, textBox1882, textBox1883, textBox1884, textBox1885, textBox1886, textBox1887, textBox1888, textBox1889, textBox1890, textBox1891, textBox1892, textBox1893, textBox1894, textBox1895, textBox1896, textBox1897, textBox1898, textBox1899, textBox1900;
        private TextBox textBox1901, textBox1902, textBox1903, textBox1904, textBox1905, textBox1906, textBox1907, textBox1908, textBox1909, textBox1910, textBox1911, textBox1912, textBox1913, textBox1914, textBox1915, textBox1916, textBox1917, textBox1918, textBox1919, textBox1920;
        private TextBox textBox1921, textBox1922, textBox1923, textBox1924, textBox1925, textBox1926, textBox1927, textBox1928, textBox1929, textBox1930, textBox1931, textBox1932, textBox1933, textBox1934, textBox1935, textBox1936, textBox1937, textBox1938, textBox1939, textBox1940;
        private TextBox textBox1941, textBox1942, textBox1943, textBox1944, textBox1945, textBox1946, textBox1947, textBox1948, textBox1949, textBox1950, textBox1951, textBox1952, textBox1953, textBox1954, textBox1955, textBox1956, textBox1957, textBox1958, textBox1959, textBox1960;
        private TextBox textBox1961, textBox1962, textBox1963, textBox1964, textBox1965, textBox1966, textBox1967, textBox1968, textBox1969, textBox1970, textBox1971, textBox1972, textBox1973, textBox1974, textBox1975, textBox1976, textBox1977, textBox1978, textBox1979, textBox1980;
        private TextBox textBox1981, textBox1982, textBox1983, textBox1984, textBox1985, textBox1986, textBox1987, textBox1988, textBox1989, textBox1990, textBox1991, textBox1992, textBox1993, textBox1994, textBox1995, textBox1996, textBox1997, textBox1998, textBox1999, textBox2000;

        /// <summary>
        /// Builds the window for one session, then places every keypad box and fills the keypads
        /// index.
        /// </summary>
        public TestTool(Session session)
        {
            // Stored first, so the handlers, which all go through the session, have it once the
            // window can raise events.
            this.session = session;
            // Must run before the loop below, which reads tabControl1 and the controls on its
            // pages.
            InitializeComponent();
            // The keypad boxes are laid out here, a grid of COLUMNS per row on each page, rather
            // than by 2000 resource entries.
            foreach (TabPage page in tabControl1.TabPages)
            {
                // Only the direct children of each page are examined; a box placed inside a panel
                // or another container on a page would be neither laid out nor indexed.
                foreach (Control control in page.Controls)
                {
                    // Labels, buttons and any other controls that are not a TextBox are left as
                    // they are.
                    if (control is TextBox)
                    {
                        // The keypad number is the part of the Name after "textBox": Substring(7)
                        // of "textBox263" gives "263", so keypad 263. Every TextBox on a page must
                        // follow this pattern with a number from 1 to 2000. Any other Name makes
                        // Convert.ToInt32 throw, and a number outside that range fails at the
                        // keypads index below.
                        int keypad = Convert.ToInt32(control.Name.Substring("textBox".Length));
                        // The slot on the page counts from 0: keypad 263 gives 262 % 250 = 12, and
                        // keypad 250 gives 249, the last slot.
                        int position = (keypad - 1) % KEYPADSPERPAGE;
                        // The column is slot % 20 and the row is slot / 20, on a 48 by 24 pixel
                        // pitch with an 8 pixel margin. Slot 12 lands at x = 8 + 12 × 48 = 584, y
                        // = 8. Slot 249 is column 9, row 12, at x = 440, y = 296. Boxes are 44 by
                        // 20, leaving a 4 pixel gap each way, and a full row ends at x = 8 + 19 ×
                        // 48 + 44 = 964.
                        control.SetBounds(8 + (position % COLUMNS) * 48, 8 + (position / COLUMNS) * 24, 44, 20);
                        // A box shows its own keypad number until a vote replaces it, and
                        // showTestPage puts the number back on every refresh.
                        control.Text = Convert.ToString(keypad);
                        ((TextBox)control).ReadOnly = true;
                        // Indexed by keypad − 1, so keypads[262] is keypad 263. If two boxes carry
                        // the same number, the later one in the walk takes the slot and the
                        // earlier one is never refreshed.
                        keypads[keypad - 1] = (TextBox)control;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the components container only when disposing from code and only if it was set.
        /// base.Dispose then releases the form's own resources, including child controls such as
        /// the keypad boxes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows one base station: its identity, and in the box of each keypad that voted its vote
        /// on a colour of its battery level (below 2 red, 2 yellow, else green), as the renderer's
        /// test page does.
        /// </summary>
        public void showTestPage(int port, string product, string version, string serial, int channel, int[] votes, int[] batteryLevels)
        {
            // When called off the UI thread, the call is reposted to the form's thread with
            // BeginInvoke and returns at once. The caller does not wait for the boxes to change,
            // and the update happens later in message order.
            if (this.InvokeRequired)
            {
                // The lambda holds the same votes and batteryLevels arrays, not copies, so if the
                // caller refills them before the UI thread runs, the later values are the ones
                // shown.
                this.BeginInvoke(new MethodInvoker(() => showTestPage(port, product, version, serial, channel, votes, batteryLevels)));
                return;
            }
            // The station's identity lines are rewritten whole on each call, so they describe the
            // station of the latest call processed.
            label1.Text = "Port: " + port + "   Product: " + product;
            label2.Text = "Version: " + version;
            label3.Text = "Serial: " + serial;
            label4.Text = "Channel: " + channel;
            // All 2000 boxes are visited on every call whatever the array lengths, so the whole
            // grid is rewritten each time. votes and batteryLevels must not be null, and entries
            // past index 1999 are never read.
            for (int i = 0; i < keypads.Length; i++)
            {
                // Each box is first reset to its keypad number, so a keypad that voted for the
                // previous station but not this one loses its old vote and colour.
                keypads[i].Text = Convert.ToString(i + 1);
                // SystemColors.Control matches the usual read-only TextBox background, so a reset
                // box looks the same as one that never received a vote.
                keypads[i].BackColor = SystemColors.Control;
                // A vote of 0 counts as no vote, and so does a keypad beyond the end of votes;
                // both keep the reset look. With votes of length 300, keypads 301 to 2000 all show
                // their numbers.
                if (i < votes.Length && votes[i] != 0)
                {
                    // The vote replaces the keypad number, so a box with a vote no longer shows
                    // which keypad it is; only its position in the grid identifies it.
                    keypads[i].Text = Convert.ToString(votes[i]);
                    // If batteryLevels is shorter than votes, keypads past its end show their
                    // votes on the default colour instead of a battery colour.
                    if (i < batteryLevels.Length)
                    {
                        // Levels map to colours by plain integer thresholds: 0, 1 or any negative
                        // level gives red, exactly 2 gives yellow, and 3 or more gives green. For
                        // example, index 41 (keypad 42) with vote 3 and level 2 shows 3 on yellow.
                        if (batteryLevels[i] < 2)
                            keypads[i].BackColor = Color.Red;
                        else if (batteryLevels[i] < 3)
                            keypads[i].BackColor = Color.Yellow;
                        else
                            keypads[i].BackColor = Color.LightGreen;
                    }
                }
            }
        }

        /// <summary>
        /// Only stop is disabled here, so the menu first offers starting a poll; the start and stop
        /// handlers then swap the two items.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            stopPollingToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Closing the window stops a running poll through the session, so polling does not go on
        /// with no test window to show it. The check uses isVotePolling, so the poll is stopped
        /// whether or not it was started from this window's menu.
        /// </summary>
        private void TestTool_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asking first avoids calling stopVote when no poll is running.
            if (session.isVotePolling())
            {
                session.stopVote();
            }
        }

        /// <summary>
        /// Moving between results is left wholly to the session. This window keeps no index of its
        /// own and changes only when showTestPage is called again.
        /// </summary>
        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            session.showPreviousResult();
        }

        /// <summary>
        /// Forward counterpart of buttonPrevious_Click, also handled wholly by the session.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            session.showNextResult();
        }

        private void startPollingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items swap only when startVote reports success. If it returns false, both
            // items stay as they were, so start remains available for another try.
            if (session.startVote(false, false))
            {
                // After this, stop is the only way to end the poll from the menu, and start cannot
                // be pressed twice.
                startPollingToolStripMenuItem.Enabled = false;
                stopPollingToolStripMenuItem.Enabled = true;
            }
        }

        private void stopPollingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The items are swapped back whatever stopVote does, so after this handler the menu
            // always offers start again.
            session.stopVote();
            startPollingToolStripMenuItem.Enabled = true;
            stopPollingToolStripMenuItem.Enabled = false;
        }
    }
}
