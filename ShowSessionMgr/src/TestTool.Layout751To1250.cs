#region

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace ShowSessionMgr {
    /// <summary>
    /// 
    /// </summary>
    public partial class TestTool : Form {
        #region 界面布局

        /// <summary>
        /// 第二、三页的文本框布局
        /// </summary>
        private void InitializeComponentPart5() {
            var resources = new ComponentResourceManager(typeof(TestTool));
            Action<Control, string> apply = (control, name) => {
                resources.ApplyResources(control, name);
                control.Name = name;
            };

            tabPage2.Controls.AddRange(new Control[] {
                textBox806, textBox807, textBox808, textBox809, textBox810,
                textBox771, textBox772, textBox773, textBox774, textBox775,
                textBox776, textBox777, textBox778, textBox779, textBox780,
                textBox781, textBox782, textBox783, textBox784, textBox785,
                textBox786, textBox787, textBox788, textBox789, textBox790,
                textBox751, textBox752, textBox753, textBox754, textBox755,
                textBox756, textBox757, textBox758, textBox759, textBox760,
                textBox761, textBox762, textBox763, textBox764, textBox765,
                textBox766, textBox767, textBox768, textBox769, textBox770
            });
            resources.ApplyResources(tabPage2, "tabPage2");
            tabPage2.Name = "tabPage2";
            tabPage2.UseVisualStyleBackColor = true;

            apply(textBox991, "textBox991");
            apply(textBox992, "textBox992");
            apply(textBox993, "textBox993");
            apply(textBox994, "textBox994");
            apply(textBox995, "textBox995");
            apply(textBox996, "textBox996");
            apply(textBox997, "textBox997");
            apply(textBox998, "textBox998");
            apply(textBox999, "textBox999");
            apply(textBox1000, "textBox1000");
            apply(textBox971, "textBox971");
            apply(textBox972, "textBox972");
            apply(textBox973, "textBox973");
            apply(textBox974, "textBox974");
            apply(textBox975, "textBox975");
            apply(textBox976, "textBox976");
            apply(textBox977, "textBox977");
            apply(textBox978, "textBox978");
            apply(textBox979, "textBox979");
            apply(textBox980, "textBox980");
            apply(textBox981, "textBox981");
            apply(textBox982, "textBox982");
            apply(textBox983, "textBox983");
            apply(textBox984, "textBox984");
            apply(textBox985, "textBox985");
            apply(textBox986, "textBox986");
            apply(textBox987, "textBox987");
            apply(textBox988, "textBox988");
            apply(textBox989, "textBox989");
            apply(textBox990, "textBox990");
            apply(textBox951, "textBox951");
            apply(textBox952, "textBox952");
            apply(textBox953, "textBox953");
            apply(textBox954, "textBox954");
            apply(textBox955, "textBox955");
            apply(textBox956, "textBox956");
            apply(textBox957, "textBox957");
            apply(textBox958, "textBox958");
            apply(textBox959, "textBox959");
            apply(textBox960, "textBox960");
            apply(textBox961, "textBox961");
            apply(textBox962, "textBox962");
            apply(textBox963, "textBox963");
            apply(textBox964, "textBox964");
            apply(textBox965, "textBox965");
            apply(textBox966, "textBox966");
            apply(textBox967, "textBox967");
            apply(textBox968, "textBox968");
            apply(textBox969, "textBox969");
            apply(textBox970, "textBox970");
            apply(textBox931, "textBox931");
            apply(textBox932, "textBox932");
            apply(textBox933, "textBox933");
            apply(textBox934, "textBox934");
            apply(textBox935, "textBox935");
            apply(textBox936, "textBox936");
            apply(textBox937, "textBox937");
            apply(textBox938, "textBox938");
            apply(textBox939, "textBox939");
            apply(textBox940, "textBox940");
            apply(textBox941, "textBox941");
            apply(textBox942, "textBox942");
            apply(textBox943, "textBox943");
            apply(textBox944, "textBox944");
            apply(textBox945, "textBox945");
            apply(textBox946, "textBox946");
            apply(textBox947, "textBox947");
            apply(textBox948, "textBox948");
            apply(textBox949, "textBox949");
            apply(textBox950, "textBox950");
            apply(textBox911, "textBox911");
            apply(textBox912, "textBox912");
            apply(textBox913, "textBox913");
            apply(textBox914, "textBox914");
            apply(textBox915, "textBox915");
            apply(textBox916, "textBox916");
            apply(textBox917, "textBox917");
            apply(textBox918, "textBox918");
            apply(textBox919, "textBox919");
            apply(textBox920, "textBox920");
            apply(textBox921, "textBox921");
            apply(textBox922, "textBox922");
            apply(textBox923, "textBox923");
            apply(textBox924, "textBox924");
            apply(textBox925, "textBox925");
            apply(textBox926, "textBox926");
            apply(textBox927, "textBox927");
            apply(textBox928, "textBox928");
            apply(textBox929, "textBox929");
            apply(textBox930, "textBox930");
            apply(textBox891, "textBox891");
            apply(textBox892, "textBox892");
            apply(textBox893, "textBox893");
            apply(textBox894, "textBox894");
            apply(textBox895, "textBox895");
            apply(textBox896, "textBox896");
            apply(textBox897, "textBox897");
            apply(textBox898, "textBox898");
            apply(textBox899, "textBox899");
            apply(textBox900, "textBox900");
            apply(textBox901, "textBox901");
            apply(textBox902, "textBox902");
            apply(textBox903, "textBox903");
            apply(textBox904, "textBox904");
            apply(textBox905, "textBox905");
            apply(textBox906, "textBox906");
            apply(textBox907, "textBox907");
            apply(textBox908, "textBox908");
            apply(textBox909, "textBox909");
            apply(textBox910, "textBox910");
            apply(textBox871, "textBox871");
            apply(textBox872, "textBox872");
            apply(textBox873, "textBox873");
            apply(textBox874, "textBox874");
            apply(textBox875, "textBox875");
            apply(textBox876, "textBox876");
            apply(textBox877, "textBox877");
            apply(textBox878, "textBox878");
            apply(textBox879, "textBox879");
            apply(textBox880, "textBox880");
            apply(textBox881, "textBox881");
            apply(textBox882, "textBox882");
            apply(textBox883, "textBox883");
            apply(textBox884, "textBox884");
            apply(textBox885, "textBox885");
            apply(textBox886, "textBox886");
            apply(textBox887, "textBox887");
            apply(textBox888, "textBox888");
            apply(textBox889, "textBox889");
            apply(textBox890, "textBox890");
            apply(textBox851, "textBox851");
            apply(textBox852, "textBox852");
            apply(textBox853, "textBox853");
            apply(textBox854, "textBox854");
            apply(textBox855, "textBox855");
            apply(textBox856, "textBox856");
            apply(textBox857, "textBox857");
            apply(textBox858, "textBox858");
            apply(textBox859, "textBox859");
            apply(textBox860, "textBox860");
            apply(textBox861, "textBox861");
            apply(textBox862, "textBox862");
            apply(textBox863, "textBox863");
            apply(textBox864, "textBox864");
            apply(textBox865, "textBox865");
            apply(textBox866, "textBox866");
            apply(textBox867, "textBox867");
            apply(textBox868, "textBox868");
            apply(textBox869, "textBox869");
            apply(textBox870, "textBox870");
            apply(textBox831, "textBox831");
            apply(textBox832, "textBox832");
            apply(textBox833, "textBox833");
            apply(textBox834, "textBox834");
            apply(textBox835, "textBox835");
            apply(textBox836, "textBox836");
            apply(textBox837, "textBox837");
            apply(textBox838, "textBox838");
            apply(textBox839, "textBox839");
            apply(textBox840, "textBox840");
            apply(textBox841, "textBox841");
            apply(textBox842, "textBox842");
            apply(textBox843, "textBox843");
            apply(textBox844, "textBox844");
            apply(textBox845, "textBox845");
            apply(textBox846, "textBox846");
            apply(textBox847, "textBox847");
            apply(textBox848, "textBox848");
            apply(textBox849, "textBox849");
            apply(textBox850, "textBox850");
            apply(textBox811, "textBox811");
            apply(textBox812, "textBox812");
            apply(textBox813, "textBox813");
            apply(textBox814, "textBox814");
            apply(textBox815, "textBox815");
            apply(textBox816, "textBox816");
            apply(textBox817, "textBox817");
            apply(textBox818, "textBox818");
            apply(textBox819, "textBox819");
            apply(textBox820, "textBox820");
            apply(textBox821, "textBox821");
            apply(textBox822, "textBox822");
            apply(textBox823, "textBox823");
            apply(textBox824, "textBox824");
            apply(textBox825, "textBox825");
            apply(textBox826, "textBox826");
            apply(textBox827, "textBox827");
            apply(textBox828, "textBox828");
            apply(textBox829, "textBox829");
            apply(textBox830, "textBox830");
            apply(textBox791, "textBox791");
            apply(textBox792, "textBox792");
            apply(textBox793, "textBox793");
            apply(textBox794, "textBox794");
            apply(textBox795, "textBox795");
            apply(textBox796, "textBox796");
            apply(textBox797, "textBox797");
            apply(textBox798, "textBox798");
            apply(textBox799, "textBox799");
            apply(textBox800, "textBox800");
            apply(textBox801, "textBox801");
            apply(textBox802, "textBox802");
            apply(textBox803, "textBox803");
            apply(textBox804, "textBox804");
            apply(textBox805, "textBox805");
            apply(textBox806, "textBox806");
            apply(textBox807, "textBox807");
            apply(textBox808, "textBox808");
            apply(textBox809, "textBox809");
            apply(textBox810, "textBox810");
            apply(textBox771, "textBox771");
            apply(textBox772, "textBox772");
            apply(textBox773, "textBox773");
            apply(textBox774, "textBox774");
            apply(textBox775, "textBox775");
            apply(textBox776, "textBox776");
            apply(textBox777, "textBox777");
            apply(textBox778, "textBox778");
            apply(textBox779, "textBox779");
            apply(textBox780, "textBox780");
            apply(textBox781, "textBox781");
            apply(textBox782, "textBox782");
            apply(textBox783, "textBox783");
            apply(textBox784, "textBox784");
            apply(textBox785, "textBox785");
            apply(textBox786, "textBox786");
            apply(textBox787, "textBox787");
            apply(textBox788, "textBox788");
            apply(textBox789, "textBox789");
            apply(textBox790, "textBox790");
            apply(textBox751, "textBox751");
            apply(textBox752, "textBox752");
            apply(textBox753, "textBox753");
            apply(textBox754, "textBox754");
            apply(textBox755, "textBox755");
            apply(textBox756, "textBox756");
            apply(textBox757, "textBox757");
            apply(textBox758, "textBox758");
            apply(textBox759, "textBox759");
            apply(textBox760, "textBox760");
            apply(textBox761, "textBox761");
            apply(textBox762, "textBox762");
            apply(textBox763, "textBox763");
            apply(textBox764, "textBox764");
            apply(textBox765, "textBox765");
            apply(textBox766, "textBox766");
            apply(textBox767, "textBox767");
            apply(textBox768, "textBox768");
            apply(textBox769, "textBox769");
            apply(textBox770, "textBox770");

            tabPage3.Controls.AddRange(new Control[] {
                textBox1241, textBox1242, textBox1243, textBox1244, textBox1245,
                textBox1246, textBox1247, textBox1248, textBox1249, textBox1250,
                textBox1221, textBox1222, textBox1223, textBox1224, textBox1225,
                textBox1226, textBox1227, textBox1228, textBox1229, textBox1230,
                textBox1231, textBox1232, textBox1233, textBox1234, textBox1235,
                textBox1236, textBox1237, textBox1238, textBox1239, textBox1240,
                textBox1201, textBox1202, textBox1203, textBox1204, textBox1205,
                textBox1206, textBox1207, textBox1208, textBox1209, textBox1210,
                textBox1211, textBox1212, textBox1213, textBox1214, textBox1215,
                textBox1216, textBox1217, textBox1218, textBox1219, textBox1220,
                textBox1181, textBox1182, textBox1183, textBox1184, textBox1185,
                textBox1186, textBox1187, textBox1188, textBox1189, textBox1190,
                textBox1191, textBox1192, textBox1193, textBox1194, textBox1195,
                textBox1196, textBox1197, textBox1198, textBox1199, textBox1200,
                textBox1161, textBox1162, textBox1163, textBox1164, textBox1165,
                textBox1166, textBox1167, textBox1168, textBox1169, textBox1170,
                textBox1171, textBox1172, textBox1173, textBox1174, textBox1175,
                textBox1176, textBox1177, textBox1178, textBox1179, textBox1180,
                textBox1141, textBox1142, textBox1143, textBox1144, textBox1145,
                textBox1146, textBox1147, textBox1148, textBox1149, textBox1150,
                textBox1151, textBox1152, textBox1153, textBox1154, textBox1155,
                textBox1156, textBox1157, textBox1158, textBox1159, textBox1160,
                textBox1121, textBox1122, textBox1123, textBox1124, textBox1125,
                textBox1126, textBox1127, textBox1128, textBox1129, textBox1130,
                textBox1131, textBox1132, textBox1133, textBox1134, textBox1135,
                textBox1136, textBox1137, textBox1138, textBox1139, textBox1140,
                textBox1101, textBox1102, textBox1103, textBox1104, textBox1105,
                textBox1106, textBox1107, textBox1108, textBox1109, textBox1110,
                textBox1111, textBox1112, textBox1113, textBox1114, textBox1115,
                textBox1116, textBox1117, textBox1118, textBox1119, textBox1120,
                textBox1081, textBox1082, textBox1083, textBox1084, textBox1085,
                textBox1086, textBox1087, textBox1088, textBox1089, textBox1090,
                textBox1091, textBox1092, textBox1093, textBox1094, textBox1095,
                textBox1096, textBox1097, textBox1098, textBox1099, textBox1100,
                textBox1061, textBox1062, textBox1063, textBox1064, textBox1065,
                textBox1066, textBox1067, textBox1068, textBox1069, textBox1070,
                textBox1071, textBox1072, textBox1073, textBox1074, textBox1075,
                textBox1076, textBox1077, textBox1078, textBox1079, textBox1080,
                textBox1041, textBox1042, textBox1043, textBox1044, textBox1045,
                textBox1046, textBox1047, textBox1048, textBox1049, textBox1050,
                textBox1051, textBox1052, textBox1053, textBox1054, textBox1055,
                textBox1056, textBox1057, textBox1058, textBox1059, textBox1060,
                textBox1021, textBox1022, textBox1023, textBox1024, textBox1025,
                textBox1026, textBox1027, textBox1028, textBox1029, textBox1030,
                textBox1031, textBox1032, textBox1033, textBox1034, textBox1035,
                textBox1036, textBox1037, textBox1038, textBox1039, textBox1040,
                textBox1001, textBox1002, textBox1003, textBox1004, textBox1005,
                textBox1006, textBox1007, textBox1008, textBox1009, textBox1010,
                textBox1011, textBox1012, textBox1013, textBox1014, textBox1015,
                textBox1016, textBox1017, textBox1018, textBox1019, textBox1020
            });
            resources.ApplyResources(tabPage3, "tabPage3");
            tabPage3.Name = "tabPage3";
            tabPage3.UseVisualStyleBackColor = true;

            apply(textBox1241, "textBox1241");
            apply(textBox1242, "textBox1242");
            apply(textBox1243, "textBox1243");
            apply(textBox1244, "textBox1244");
            apply(textBox1245, "textBox1245");
            apply(textBox1246, "textBox1246");
            apply(textBox1247, "textBox1247");
            apply(textBox1248, "textBox1248");
            apply(textBox1249, "textBox1249");
            apply(textBox1250, "textBox1250");
            apply(textBox1221, "textBox1221");
            apply(textBox1222, "textBox1222");
            apply(textBox1223, "textBox1223");
            apply(textBox1224, "textBox1224");
            apply(textBox1225, "textBox1225");
            apply(textBox1226, "textBox1226");
            apply(textBox1227, "textBox1227");
            apply(textBox1228, "textBox1228");
            apply(textBox1229, "textBox1229");
            apply(textBox1230, "textBox1230");
            apply(textBox1231, "textBox1231");
            apply(textBox1232, "textBox1232");
            apply(textBox1233, "textBox1233");
            apply(textBox1234, "textBox1234");
            apply(textBox1235, "textBox1235");
            apply(textBox1236, "textBox1236");
            apply(textBox1237, "textBox1237");
            apply(textBox1238, "textBox1238");
            apply(textBox1239, "textBox1239");
            apply(textBox1240, "textBox1240");
            apply(textBox1201, "textBox1201");
            apply(textBox1202, "textBox1202");
            apply(textBox1203, "textBox1203");
            apply(textBox1204, "textBox1204");
            apply(textBox1205, "textBox1205");
            apply(textBox1206, "textBox1206");
            apply(textBox1207, "textBox1207");
            apply(textBox1208, "textBox1208");
            apply(textBox1209, "textBox1209");
            apply(textBox1210, "textBox1210");
            apply(textBox1211, "textBox1211");
            apply(textBox1212, "textBox1212");
            apply(textBox1213, "textBox1213");
            apply(textBox1214, "textBox1214");
            apply(textBox1215, "textBox1215");
            apply(textBox1216, "textBox1216");
            apply(textBox1217, "textBox1217");
            apply(textBox1218, "textBox1218");
            apply(textBox1219, "textBox1219");
            apply(textBox1220, "textBox1220");
            apply(textBox1181, "textBox1181");
            apply(textBox1182, "textBox1182");
            apply(textBox1183, "textBox1183");
            apply(textBox1184, "textBox1184");
            apply(textBox1185, "textBox1185");
            apply(textBox1186, "textBox1186");
            apply(textBox1187, "textBox1187");
            apply(textBox1188, "textBox1188");
            apply(textBox1189, "textBox1189");
            apply(textBox1190, "textBox1190");
            apply(textBox1191, "textBox1191");
            apply(textBox1192, "textBox1192");
            apply(textBox1193, "textBox1193");
            apply(textBox1194, "textBox1194");
            apply(textBox1195, "textBox1195");
            apply(textBox1196, "textBox1196");
            apply(textBox1197, "textBox1197");
            apply(textBox1198, "textBox1198");
            apply(textBox1199, "textBox1199");
            apply(textBox1200, "textBox1200");
            apply(textBox1161, "textBox1161");
            apply(textBox1162, "textBox1162");
            apply(textBox1163, "textBox1163");
            apply(textBox1164, "textBox1164");
            apply(textBox1165, "textBox1165");
            apply(textBox1166, "textBox1166");
            apply(textBox1167, "textBox1167");
            apply(textBox1168, "textBox1168");
            apply(textBox1169, "textBox1169");
            apply(textBox1170, "textBox1170");
            apply(textBox1171, "textBox1171");
            apply(textBox1172, "textBox1172");
            apply(textBox1173, "textBox1173");
            apply(textBox1174, "textBox1174");
            apply(textBox1175, "textBox1175");
            apply(textBox1176, "textBox1176");
            apply(textBox1177, "textBox1177");
            apply(textBox1178, "textBox1178");
            apply(textBox1179, "textBox1179");
            apply(textBox1180, "textBox1180");
            apply(textBox1141, "textBox1141");
            apply(textBox1142, "textBox1142");
            apply(textBox1143, "textBox1143");
            apply(textBox1144, "textBox1144");
            apply(textBox1145, "textBox1145");
            apply(textBox1146, "textBox1146");
            apply(textBox1147, "textBox1147");
            apply(textBox1148, "textBox1148");
            apply(textBox1149, "textBox1149");
            apply(textBox1150, "textBox1150");
            apply(textBox1151, "textBox1151");
            apply(textBox1152, "textBox1152");
            apply(textBox1153, "textBox1153");
            apply(textBox1154, "textBox1154");
            apply(textBox1155, "textBox1155");
            apply(textBox1156, "textBox1156");
            apply(textBox1157, "textBox1157");
            apply(textBox1158, "textBox1158");
            apply(textBox1159, "textBox1159");
            apply(textBox1160, "textBox1160");
            apply(textBox1121, "textBox1121");
            apply(textBox1122, "textBox1122");
            apply(textBox1123, "textBox1123");
            apply(textBox1124, "textBox1124");
            apply(textBox1125, "textBox1125");
            apply(textBox1126, "textBox1126");
            apply(textBox1127, "textBox1127");
            apply(textBox1128, "textBox1128");
            apply(textBox1129, "textBox1129");
            apply(textBox1130, "textBox1130");
            apply(textBox1131, "textBox1131");
            apply(textBox1132, "textBox1132");
            apply(textBox1133, "textBox1133");
            apply(textBox1134, "textBox1134");
            apply(textBox1135, "textBox1135");
            apply(textBox1136, "textBox1136");
            apply(textBox1137, "textBox1137");
            apply(textBox1138, "textBox1138");
            apply(textBox1139, "textBox1139");
            apply(textBox1140, "textBox1140");
            apply(textBox1101, "textBox1101");
            apply(textBox1102, "textBox1102");
            apply(textBox1103, "textBox1103");
            apply(textBox1104, "textBox1104");
            apply(textBox1105, "textBox1105");
            apply(textBox1106, "textBox1106");
            apply(textBox1107, "textBox1107");
            apply(textBox1108, "textBox1108");
            apply(textBox1109, "textBox1109");
            apply(textBox1110, "textBox1110");
            apply(textBox1111, "textBox1111");
            apply(textBox1112, "textBox1112");
            apply(textBox1113, "textBox1113");
            apply(textBox1114, "textBox1114");
            apply(textBox1115, "textBox1115");
            apply(textBox1116, "textBox1116");
            apply(textBox1117, "textBox1117");
            apply(textBox1118, "textBox1118");
            apply(textBox1119, "textBox1119");
            apply(textBox1120, "textBox1120");
            apply(textBox1081, "textBox1081");
            apply(textBox1082, "textBox1082");
            apply(textBox1083, "textBox1083");
            apply(textBox1084, "textBox1084");
            apply(textBox1085, "textBox1085");
            apply(textBox1086, "textBox1086");
            apply(textBox1087, "textBox1087");
            apply(textBox1088, "textBox1088");
            apply(textBox1089, "textBox1089");
            apply(textBox1090, "textBox1090");
            apply(textBox1091, "textBox1091");
            apply(textBox1092, "textBox1092");
            apply(textBox1093, "textBox1093");
            apply(textBox1094, "textBox1094");
            apply(textBox1095, "textBox1095");
            apply(textBox1096, "textBox1096");
            apply(textBox1097, "textBox1097");
            apply(textBox1098, "textBox1098");
            apply(textBox1099, "textBox1099");
            apply(textBox1100, "textBox1100");
            apply(textBox1061, "textBox1061");
            apply(textBox1062, "textBox1062");
            apply(textBox1063, "textBox1063");
            apply(textBox1064, "textBox1064");
        }

        #endregion
    }
}
