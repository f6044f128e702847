-- Scheme design and audit: well process data (skgysjb), tubing data, scheme templates, generated
-- scheme documents and their audit log, constant dictionary, document/formula designs and
-- bookmarks, well master, temperature tables. Where the code inserts without an id, the id is
-- drawn from a sequence default, as an Oracle trigger would.

CREATE TABLE skgysjb (
  id numeric PRIMARY KEY,
  jh varchar(30) NOT NULL,
  cb varchar(30),
  jb varchar(20),
  sglx varchar(30),
  tssglx varchar(30),
  skqx varchar(30),
  skdx varchar(30),
  skjd1 numeric(10,2),
  skjd2 numeric(10,2),
  skhd numeric(10,2),
  yczbsd numeric(10,2),
  yggg varchar(30),
  wjymc varchar(30),
  wjymd numeric(6,3)
);
COMMENT ON TABLE skgysjb IS '射孔工艺数据';
COMMENT ON COLUMN skgysjb.id IS '编号';
COMMENT ON COLUMN skgysjb.jh IS '井号';
COMMENT ON COLUMN skgysjb.cb IS '采油厂';
COMMENT ON COLUMN skgysjb.jb IS '井别';
COMMENT ON COLUMN skgysjb.sglx IS '施工类型';
COMMENT ON COLUMN skgysjb.tssglx IS '特殊施工类型';
COMMENT ON COLUMN skgysjb.skqx IS '射孔枪型';
COMMENT ON COLUMN skgysjb.skdx IS '射孔弹型';
COMMENT ON COLUMN skgysjb.skjd1 IS '射孔井段底界(m)';
COMMENT ON COLUMN skgysjb.skjd2 IS '射孔井段顶界(m)';
COMMENT ON COLUMN skgysjb.skhd IS '射孔厚度(m)';
COMMENT ON COLUMN skgysjb.yczbsd IS '油层中部深度(m)';
COMMENT ON COLUMN skgysjb.yggg IS '油管规格';
COMMENT ON COLUMN skgysjb.wjymc IS '完井液名称';
COMMENT ON COLUMN skgysjb.wjymd IS '完井液密度(g/cm3)';

INSERT INTO skgysjb (id, jh, cb, jb, sglx, tssglx, skqx, skdx, skjd1, skjd2, skhd, yczbsd, yggg, wjymc, wjymd) VALUES
  (1001, 'G12-34',   '采油一厂', '油井', '电缆传输射孔', '常规射孔',     '102枪', '102弹', 1138.60, 1125.40, 13.20, 1132.00, '73mm', '清水',    1.000),
  (1002, 'G12-35',   '采油一厂', '水井', '电缆传输射孔', '常规射孔',     '89枪',  '89弹',  1106.00, 1098.20,  7.80, 1102.10, '73mm', '清水',    1.000),
  (1003, 'G13-21',   '采油二厂', '油井', '油管传输射孔', '负压射孔',     '102枪', '102弹', 1226.50, 1210.00, 16.50, 1218.25, '73mm', 'KCl盐水', 1.050),
  (1004, 'G13-22',   '采油二厂', '油井', '油管传输射孔', '射孔测试联作', '127枪', '127弹', 1195.10, 1187.30,  7.80, 1191.20, '89mm', 'KCl盐水', 1.050),
  (1005, 'X5-1-18',  '采油三厂', '油井', '油管传输射孔', '常规射孔',     '102枪', '102弹',  998.00,  985.60, 12.40,  991.80, '73mm', '清水',    1.000),
  (1006, 'X5-2-06',  '采油三厂', '水井', '电缆传输射孔', '常规射孔',     '89枪',  '89弹',   980.50,  972.10,  8.40,  976.30, '73mm', '清水',    1.000),
  (1007, 'N2-10-P3', '采油四厂', '油井', '电缆传输射孔', '常规射孔',     '102枪', '102弹', 1045.20, 1034.00, 11.20, 1039.60, '73mm', '清水',    1.000),
  (1008, 'N2-11-P5', '采油四厂', '油井', '作业射孔',     '常规射孔',     '89枪',  '89弹',  1057.00, 1050.80,  6.20, 1053.90, '73mm', '清水',    1.000),
  (1009, 'B1-D4-12', '采油七厂', '油井', '油管传输射孔', '负压射孔',     '102枪', '102弹', 1436.10, 1420.50, 15.60, 1428.30, '89mm', 'KCl盐水', 1.080),
  (1010, 'B1-D4-15', '采油七厂', '水井', '电缆传输射孔', '常规射孔',     '89枪',  '89弹',  1405.40, 1398.00,  7.40, 1401.70, '73mm', '清水',    1.000),
  (1011, 'S3-7-20',  '采油八厂', '油井', '油管传输射孔', '常规射孔',     '127枪', '127弹', 1619.80, 1602.20, 17.60, 1611.00, '89mm', 'KCl盐水', 1.100),
  (1012, 'S3-8-11',  '采油九厂', '气井', '电缆传输射孔', '常规射孔',     '102枪', '102弹', 1664.00, 1655.00,  9.00, 1659.50, '73mm', '清水',    1.000);

CREATE TABLE as03 (
  jh varchar(30) PRIMARY KEY,
  xh varchar(20),
  qyrq timestamp(0)
);
COMMENT ON TABLE as03 IS '油水井基础数据';
COMMENT ON COLUMN as03.jh IS '井号';
COMMENT ON COLUMN as03.xh IS '序号';
COMMENT ON COLUMN as03.qyrq IS '启用日期';
INSERT INTO as03 (jh, xh, qyrq)
  SELECT jh, (id - 1000)::text, timestamp '2012-03-01' + (id - 1000) * interval '41 days' FROM skgysjb;

CREATE SEQUENCE ygcs_seq START 100;
CREATE TABLE ygcs (
  id numeric DEFAULT nextval('ygcs_seq') PRIMARY KEY,
  skgysjb_id numeric NOT NULL,
  yggg varchar(30),
  ptcd numeric,
  yggs numeric,
  dwdj numeric
);
COMMENT ON TABLE ygcs IS '油管参数';
COMMENT ON COLUMN ygcs.id IS '编号';
COMMENT ON COLUMN ygcs.skgysjb_id IS '射孔工艺数据编号';
COMMENT ON COLUMN ygcs.yggg IS '油管规格';
COMMENT ON COLUMN ygcs.ptcd IS '配套长度(m)';
COMMENT ON COLUMN ygcs.yggs IS '油管根数';
COMMENT ON COLUMN ygcs.dwdj IS '定位短节(个)';
INSERT INTO ygcs (id, skgysjb_id, yggg, ptcd, yggs, dwdj) VALUES
  (1, 1001, '73mm', 9, 118, 1),
  (2, 1001, '73mm', 3, 2, 0),
  (3, 1003, '73mm', 10, 126, 1);

CREATE SEQUENCE tb_template_menu_seq START 100;
CREATE TABLE tb_template_menu (
  tmp_id numeric DEFAULT nextval('tb_template_menu_seq') PRIMARY KEY,
  tmp_fid numeric DEFAULT 0 NOT NULL,
  tmp_mc varchar(200) NOT NULL,
  tmp_url varchar(400),
  tmp_sx numeric DEFAULT 0,
  tmp_zt numeric DEFAULT 1,
  typ_code numeric
);
COMMENT ON TABLE tb_template_menu IS '方案设计模板目录';
COMMENT ON COLUMN tb_template_menu.tmp_id IS '模板编号';
COMMENT ON COLUMN tb_template_menu.tmp_fid IS '上级编号(0为顶级)';
COMMENT ON COLUMN tb_template_menu.tmp_mc IS '模板名称';
COMMENT ON COLUMN tb_template_menu.tmp_url IS '模板文件相对路径';
COMMENT ON COLUMN tb_template_menu.tmp_sx IS '顺序';
COMMENT ON COLUMN tb_template_menu.tmp_zt IS '状态(1启用)';
COMMENT ON COLUMN tb_template_menu.typ_code IS '类型(10目录,30模板文件)';
INSERT INTO tb_template_menu (tmp_id, tmp_fid, tmp_mc, tmp_url, tmp_sx, tmp_zt, typ_code) VALUES
  (1, 0, '射孔方案模板', NULL, 1, 1, 10),
  (2, 1, '电缆射孔方案', 'DesignSchemeTempalte/Tempalte/电缆射孔方案.doc', 1, 1, 30),
  (3, 1, '油管传输射孔方案', 'DesignSchemeTempalte/Tempalte/油管传输射孔方案.doc', 2, 1, 30);

CREATE SEQUENCE tb_fa_seq;
CREATE TABLE tb_fa (
  id numeric DEFAULT nextval('tb_fa_seq') PRIMARY KEY,
  jing_id numeric NOT NULL,
  tmp_id numeric,
  sjr varchar(100),
  sjr_code varchar(50),
  sjrq timestamp(0),
  word_doc bytea,
  shenhe numeric DEFAULT 0
);
COMMENT ON TABLE tb_fa IS '井设计方案文档';
COMMENT ON COLUMN tb_fa.id IS '方案编号';
COMMENT ON COLUMN tb_fa.jing_id IS '井编号(射孔工艺数据编号)';
COMMENT ON COLUMN tb_fa.tmp_id IS '模板编号';
COMMENT ON COLUMN tb_fa.sjr IS '设计人';
COMMENT ON COLUMN tb_fa.sjr_code IS '设计人登录代码';
COMMENT ON COLUMN tb_fa.sjrq IS '设计日期';
COMMENT ON COLUMN tb_fa.word_doc IS '方案Word文档';
COMMENT ON COLUMN tb_fa.shenhe IS '审核状态(-1退回,0至2待审核,3审核通过)';

CREATE SEQUENCE tb_workflow_log_seq;
CREATE TABLE tb_workflow_log (
  id numeric DEFAULT nextval('tb_workflow_log_seq') PRIMARY KEY,
  objid numeric NOT NULL,
  fromstatus numeric,
  tostatus numeric,
  sh_op_name varchar(100),
  sh_rmk varchar(1000),
  use_code varchar(50),
  use_name varchar(100),
  sh_time timestamp(0)
);
COMMENT ON TABLE tb_workflow_log IS '方案审核流程日志';
COMMENT ON COLUMN tb_workflow_log.id IS '编号';
COMMENT ON COLUMN tb_workflow_log.objid IS '方案编号';
COMMENT ON COLUMN tb_workflow_log.fromstatus IS '原审核状态';
COMMENT ON COLUMN tb_workflow_log.tostatus IS '新审核状态';
COMMENT ON COLUMN tb_workflow_log.sh_op_name IS '审核操作';
COMMENT ON COLUMN tb_workflow_log.sh_rmk IS '审核意见';
COMMENT ON COLUMN tb_workflow_log.use_code IS '审核人登录代码';
COMMENT ON COLUMN tb_workflow_log.use_name IS '审核人';
COMMENT ON COLUMN tb_workflow_log.sh_time IS '审核时间';

CREATE TABLE tb_cst_info (
  id numeric PRIMARY KEY,
  cst_type varchar(30) NOT NULL,
  cst_code varchar(50) NOT NULL,
  cst_name varchar(100) NOT NULL,
  cst_sx numeric DEFAULT 0
);
COMMENT ON TABLE tb_cst_info IS '常量字典';
COMMENT ON COLUMN tb_cst_info.id IS '编号';
COMMENT ON COLUMN tb_cst_info.cst_type IS '常量类型';
COMMENT ON COLUMN tb_cst_info.cst_code IS '常量值';
COMMENT ON COLUMN tb_cst_info.cst_name IS '常量名称';
COMMENT ON COLUMN tb_cst_info.cst_sx IS '顺序';
INSERT INTO tb_cst_info (id, cst_type, cst_code, cst_name, cst_sx) VALUES
  (1, 'SKQX', '89枪',  '89型射孔枪', 1),
  (2, 'SKQX', '102枪', '102型射孔枪', 2),
  (3, 'SKQX', '127枪', '127型射孔枪', 3),
  (4, 'SKDX', '89弹',  '89型射孔弹', 1),
  (5, 'SKDX', '102弹', '102型射孔弹', 2),
  (6, 'SKDX', '127弹', '127型射孔弹', 3);

CREATE SEQUENCE tb_sjfa_seq;
CREATE TABLE tb_sjfa (
  id numeric DEFAULT nextval('tb_sjfa_seq') PRIMARY KEY,
  name varchar(200),
  filepath varchar(400),
  sjr varchar(100),
  sjrq timestamp(0),
  pktablename varchar(50),
  pkfield varchar(50)
);
COMMENT ON TABLE tb_sjfa IS '模板方案设计';
COMMENT ON COLUMN tb_sjfa.id IS '方案编号';
COMMENT ON COLUMN tb_sjfa.name IS '方案名称';
COMMENT ON COLUMN tb_sjfa.filepath IS '模板文件路径';
COMMENT ON COLUMN tb_sjfa.sjr IS '设计人';
COMMENT ON COLUMN tb_sjfa.sjrq IS '设计日期';
COMMENT ON COLUMN tb_sjfa.pktablename IS '主表名';
COMMENT ON COLUMN tb_sjfa.pkfield IS '主表主键字段';

CREATE SEQUENCE tb_bookmark_seq;
CREATE TABLE tb_bookmark (
  id numeric DEFAULT nextval('tb_bookmark_seq') PRIMARY KEY,
  faid numeric,
  name varchar(100),
  text varchar(1000),
  tablename varchar(50),
  pkfield varchar(50),
  fieldname varchar(50),
  formula varchar(100),
  x numeric,
  y numeric
);
COMMENT ON TABLE tb_bookmark IS '方案书签映射';
COMMENT ON COLUMN tb_bookmark.id IS '编号';
COMMENT ON COLUMN tb_bookmark.faid IS '方案编号';
COMMENT ON COLUMN tb_bookmark.name IS '书签名';
COMMENT ON COLUMN tb_bookmark.text IS '书签文本';
COMMENT ON COLUMN tb_bookmark.tablename IS '数据表名';
COMMENT ON COLUMN tb_bookmark.pkfield IS '主键字段';
COMMENT ON COLUMN tb_bookmark.fieldname IS '数据字段';
COMMENT ON COLUMN tb_bookmark.formula IS '公式名';
COMMENT ON COLUMN tb_bookmark.x IS '表格行';
COMMENT ON COLUMN tb_bookmark.y IS '表格列';

CREATE SEQUENCE tb_formula_seq;
CREATE TABLE tb_formula (
  id numeric DEFAULT nextval('tb_formula_seq') PRIMARY KEY,
  name varchar(100),
  value text,
  pktablename varchar(50),
  pkfieldname varchar(50)
);
COMMENT ON TABLE tb_formula IS '公式';
COMMENT ON COLUMN tb_formula.id IS '编号';
COMMENT ON COLUMN tb_formula.name IS '公式名';
COMMENT ON COLUMN tb_formula.value IS '公式内容';
COMMENT ON COLUMN tb_formula.pktablename IS '主表名';
COMMENT ON COLUMN tb_formula.pkfieldname IS '主表主键字段';

CREATE SEQUENCE tb_formula_var_seq;
CREATE TABLE tb_formula_var (
  id numeric DEFAULT nextval('tb_formula_var_seq') PRIMARY KEY,
  name varchar(100),
  bkname varchar(100),
  tablename varchar(50),
  pkfieldname varchar(50),
  fieldname varchar(50)
);
COMMENT ON TABLE tb_formula_var IS '公式变量';
COMMENT ON COLUMN tb_formula_var.id IS '编号';
COMMENT ON COLUMN tb_formula_var.name IS '公式名';
COMMENT ON COLUMN tb_formula_var.bkname IS '变量书签名';
COMMENT ON COLUMN tb_formula_var.tablename IS '数据表名';
COMMENT ON COLUMN tb_formula_var.pkfieldname IS '主键字段';
COMMENT ON COLUMN tb_formula_var.fieldname IS '数据字段';

-- A design for the scheme output (FAXZ/FACX): one bookmark read directly, one computed by formula, keyed by
-- the well's jh. ExcelBrowse reads the bookmarks of template N as faid N with their cell (x, y): template 3
-- gets three, keyed by the well's id. The sequence is moved past both ids.
INSERT INTO tb_sjfa (id, name, filepath, sjr, sjrq, pktablename, pkfield) VALUES
  (1, '电缆射孔方案', 'DesignSchemeTempalte/Tempalte/电缆射孔方案.doc', '管理员', timestamp '2013-05-06', 'SKGYSJB', 'JH');
ALTER SEQUENCE tb_sjfa_seq RESTART WITH 4;
INSERT INTO tb_formula (name, value, pktablename, pkfieldname) VALUES
  ('射孔厚度公式', 'Math.Round(射孔底界 - 射孔顶界, 2)', 'SKGYSJB', 'JH');
INSERT INTO tb_formula_var (name, bkname, tablename, pkfieldname, fieldname) VALUES
  ('射孔厚度公式', '射孔底界', 'SKGYSJB', 'JH', 'SKJD1'),
  ('射孔厚度公式', '射孔顶界', 'SKGYSJB', 'JH', 'SKJD2');
INSERT INTO tb_bookmark (faid, name, text, tablename, pkfield, fieldname, formula, x, y) VALUES
  (1, '射孔枪型', '射孔枪型', 'SKGYSJB', 'JH', 'SKQX', NULL, NULL, NULL),
  (1, '射孔厚度', '射孔厚度', NULL, NULL, NULL, '射孔厚度公式', NULL, NULL),
  (3, '井号', '井号', 'SKGYSJB', 'ID', 'JH', NULL, 3, 2),
  (3, '完井液名称', '完井液名称', 'SKGYSJB', 'ID', 'WJYMC', NULL, 4, 2),
  (3, '完井液密度', '完井液密度', 'SKGYSJB', 'ID', 'WJYMD', NULL, 5, 2);

CREATE SEQUENCE tb_bookmark1_seq START 100;
CREATE TABLE tb_bookmark1 (
  id numeric DEFAULT nextval('tb_bookmark1_seq') PRIMARY KEY,
  name varchar(100),
  text varchar(100),
  field_name varchar(50),
  default_varl varchar(200),
  multi_val varchar(500),
  formula varchar(1000),
  xh numeric,
  xs numeric DEFAULT 1
);
COMMENT ON TABLE tb_bookmark1 IS '方案设计书签';
COMMENT ON COLUMN tb_bookmark1.id IS '编号';
COMMENT ON COLUMN tb_bookmark1.name IS '书签名';
COMMENT ON COLUMN tb_bookmark1.text IS '页面控件标识';
COMMENT ON COLUMN tb_bookmark1.field_name IS '射孔工艺数据字段(_TIME_NOW_为当天)';
COMMENT ON COLUMN tb_bookmark1.default_varl IS '默认值';
COMMENT ON COLUMN tb_bookmark1.multi_val IS '可选值(分号分隔)';
COMMENT ON COLUMN tb_bookmark1.formula IS '公式((控件)=表达式;)';
COMMENT ON COLUMN tb_bookmark1.xh IS '顺序';
COMMENT ON COLUMN tb_bookmark1.xs IS '是否显示(1显示)';
INSERT INTO tb_bookmark1 (id, name, text, field_name, default_varl, multi_val, formula, xh, xs) VALUES
  (1, '井号',     '井号',     'JH',         NULL,  NULL,                NULL, 1, 1),
  (2, '采油厂',   '采油厂',   'CB',         NULL,  NULL,                NULL, 2, 1),
  (3, '井别',     '井别',     'JB',         NULL,  '油井;水井;气井',    NULL, 3, 1),
  (4, '射孔顶界', '射孔顶界', 'SKJD2',      NULL,  NULL,                '(射孔厚度)=(射孔底界)-(射孔顶界);', 4, 1),
  (5, '射孔底界', '射孔底界', 'SKJD1',      NULL,  NULL,                '(射孔厚度)=(射孔底界)-(射孔顶界);', 5, 1),
  (6, '射孔厚度', '射孔厚度', 'SKHD',       NULL,  NULL,                NULL, 6, 1),
  (7, '射孔枪型', '射孔枪型', 'SKQX',       NULL,  NULL,                NULL, 7, 1),
  (8, '射孔弹型', '射孔弹型', 'SKDX',       NULL,  NULL,                NULL, 8, 1),
  (9, '孔密',     '孔密',     NULL,         '16',  NULL,                NULL, 9, 1),
  (10, '设计日期', '设计日期', '_TIME_NOW_', NULL,  NULL,                NULL, 10, 1);

CREATE TABLE tb_hyperlink (
  id numeric PRIMARY KEY,
  content varchar(200),
  row_num numeric
);
COMMENT ON TABLE tb_hyperlink IS 'Excel方案目录跳转';
COMMENT ON COLUMN tb_hyperlink.id IS '编号';
COMMENT ON COLUMN tb_hyperlink.content IS '目录项';
COMMENT ON COLUMN tb_hyperlink.row_num IS '所在行号';
INSERT INTO tb_hyperlink (id, content, row_num) VALUES
  (1, '一、基础数据', 1),
  (2, '二、射孔参数', 50);

CREATE TABLE tb_temperature (
  tem numeric PRIMARY KEY,
  tem_value numeric(6,2)
);
COMMENT ON TABLE tb_temperature IS '温度剪切强度保持率';
COMMENT ON COLUMN tb_temperature.tem IS '温度(℃)';
COMMENT ON COLUMN tb_temperature.tem_value IS '剪切强度保持率(%)';
INSERT INTO tb_temperature (tem, tem_value)
  SELECT t, round(100 - (t - 20) * 0.15, 2) FROM generate_series(20, 150) t;

CREATE TABLE tb_eys_jqxzwd (
  wd numeric PRIMARY KEY,
  jdz numeric(6,2)
);
COMMENT ON TABLE tb_eys_jqxzwd IS '剪切销温度修正';
COMMENT ON COLUMN tb_eys_jqxzwd.wd IS '温度(℃)';
COMMENT ON COLUMN tb_eys_jqxzwd.jdz IS '剪切强度随温度降低百分数(%)';
INSERT INTO tb_eys_jqxzwd (wd, jdz)
  SELECT t, round((t - 20) * 0.15, 2) FROM generate_series(20, 150) t;

-- Schemes designed by admin for the scheme-management and audit lists (dates relative to the load
-- day so that they fall into the pages' default two-month window), and the log of those audited.
INSERT INTO tb_fa (jing_id, tmp_id, sjr, sjr_code, sjrq, word_doc, shenhe) VALUES
  (1001, 2, '管理员', 'admin', localtimestamp(0) - interval '3 days', NULL, 0),
  (1003, 3, '管理员', 'admin', localtimestamp(0) - interval '10 days', NULL, 1),
  (1005, 3, '管理员', 'admin', localtimestamp(0) - interval '20 days', NULL, 3),
  (1007, 2, '管理员', 'admin', localtimestamp(0) - interval '5 days', NULL, -1);
INSERT INTO tb_workflow_log (objid, fromstatus, tostatus, sh_op_name, sh_rmk, use_code, use_name, sh_time)
  SELECT id, 2, 3, '通过', '同意', 'admin', '管理员', sjrq + interval '1 day' FROM tb_fa WHERE jing_id = 1005 AND shenhe = 3
  UNION ALL
  SELECT id, 0, -1, '退回', '射孔井段有误', 'admin', '管理员', sjrq + interval '1 day' FROM tb_fa WHERE jing_id = 1007 AND shenhe = -1;
