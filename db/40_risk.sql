-- Risk database: risk ranges of table columns, risk blocks on the map, wells with their location
-- and risk level, imported exception records. Ids that the code does not supply come from
-- sequence defaults, as an Oracle trigger would give them.

CREATE SEQUENCE seq_riskid START 100;
CREATE TABLE risk_table (
  id numeric PRIMARY KEY,
  tname varchar(50),
  cname varchar(50),
  describe varchar(200),
  vstart varchar(50),
  vend varchar(50),
  nlevel varchar(20)
);
COMMENT ON TABLE risk_table IS '字段风险区间';
COMMENT ON COLUMN risk_table.id IS '编号';
COMMENT ON COLUMN risk_table.tname IS '表名';
COMMENT ON COLUMN risk_table.cname IS '字段名';
COMMENT ON COLUMN risk_table.describe IS '风险描述';
COMMENT ON COLUMN risk_table.vstart IS '区间起始值';
COMMENT ON COLUMN risk_table.vend IS '区间终止值';
COMMENT ON COLUMN risk_table.nlevel IS '风险等级';
INSERT INTO risk_table (id, tname, cname, describe, vstart, vend, nlevel) VALUES
  (1, 'TB_EXCEPTION_INFO', 'DCYL', '地层压力偏高', '15', '25', '2'),
  (2, 'TB_EXCEPTION_INFO', 'DCYL', '地层压力异常高', '25', '60', '1'),
  (3, 'TB_EXCEPTION_INFO', 'WJYMD', '完井液密度偏低', '0', '1.0', '3');

CREATE SEQUENCE tb_riskblockinfo_seq START 100;
CREATE TABLE tb_riskblockinfo (
  id numeric DEFAULT nextval('tb_riskblockinfo_seq') PRIMARY KEY,
  data text,
  rank numeric,
  type varchar(20),
  des varchar(200)
);
COMMENT ON TABLE tb_riskblockinfo IS '风险区块';
COMMENT ON COLUMN tb_riskblockinfo.id IS '编号';
COMMENT ON COLUMN tb_riskblockinfo.data IS '区域坐标(经度,纬度,...)';
COMMENT ON COLUMN tb_riskblockinfo.rank IS '风险等级(1-3)';
COMMENT ON COLUMN tb_riskblockinfo.type IS '区域类型(polygon/circle/poly)';
COMMENT ON COLUMN tb_riskblockinfo.des IS '描述';
INSERT INTO tb_riskblockinfo (id, data, rank, type, des) VALUES
  (1, '124.9,46.55,125.0,46.55,125.0,46.65,124.9,46.65', 2, 'polygon', '高压区块');

CREATE SEQUENCE tb_wellinfo_seq START 100;
CREATE TABLE tb_wellinfo (
  id numeric DEFAULT nextval('tb_wellinfo_seq') PRIMARY KEY,
  name varchar(30),
  lng numeric(10,6),
  lat numeric(10,6),
  jb varchar(20),
  gy varchar(50),
  rank numeric DEFAULT -1,
  address varchar(200),
  block_id numeric DEFAULT -1
);
COMMENT ON TABLE tb_wellinfo IS '井位信息';
COMMENT ON COLUMN tb_wellinfo.id IS '编号';
COMMENT ON COLUMN tb_wellinfo.name IS '井号';
COMMENT ON COLUMN tb_wellinfo.lng IS '经度';
COMMENT ON COLUMN tb_wellinfo.lat IS '纬度';
COMMENT ON COLUMN tb_wellinfo.jb IS '井别';
COMMENT ON COLUMN tb_wellinfo.gy IS '射孔工艺';
COMMENT ON COLUMN tb_wellinfo.rank IS '风险等级(-1未检测,0无风险,1-3)';
COMMENT ON COLUMN tb_wellinfo.address IS '地址';
COMMENT ON COLUMN tb_wellinfo.block_id IS '所在风险区块编号(-1为无)';
INSERT INTO tb_wellinfo (id, name, lng, lat, jb, gy, rank, address, block_id) VALUES
  (1, 'G12-34',   124.952300, 46.601200, '油井', '电缆传输射孔', 2, '萨尔图区中七路北', 1),
  (2, 'G12-35',   124.968100, 46.588400, '水井', '电缆传输射孔', 2, '萨尔图区中七路南', 1),
  (3, 'G13-21',   125.041700, 46.612900, '油井', '油管传输射孔', 0, '让胡路区西宾路', -1),
  (4, 'X5-1-18',  124.861200, 46.521300, '油井', '油管传输射孔', 0, '红岗区杏树岗', -1),
  (5, 'N2-10-P3', 125.102400, 46.703600, '油井', '电缆传输射孔', 0, '大同区喇嘛甸', -1),
  (6, 'B1-D4-12', 125.153900, 46.451700, '油井', '油管传输射孔', -1, '龙凤区卧里屯', -1);

CREATE TABLE tb_exception_info (
  jh varchar(30),
  cb varchar(30),
  qk varchar(50),
  csfs varchar(30),
  yl numeric,
  jy numeric,
  jp numeric,
  yd numeric,
  ydg numeric,
  dcyl numeric,
  cw varchar(30),
  yxhd numeric,
  yxstl numeric,
  wjymd numeric
);
COMMENT ON TABLE tb_exception_info IS '历史异常井';
COMMENT ON COLUMN tb_exception_info.jh IS '井号';
COMMENT ON COLUMN tb_exception_info.cb IS '厂别';
COMMENT ON COLUMN tb_exception_info.qk IS '区块';
COMMENT ON COLUMN tb_exception_info.csfs IS '传输方式';
COMMENT ON COLUMN tb_exception_info.yl IS '溢流';
COMMENT ON COLUMN tb_exception_info.jy IS '井涌';
COMMENT ON COLUMN tb_exception_info.jp IS '井喷';
COMMENT ON COLUMN tb_exception_info.yd IS '油底';
COMMENT ON COLUMN tb_exception_info.ydg IS '油顶';
COMMENT ON COLUMN tb_exception_info.dcyl IS '地层压力(MPa)';
COMMENT ON COLUMN tb_exception_info.cw IS '层位';
COMMENT ON COLUMN tb_exception_info.yxhd IS '有效厚度(m)';
COMMENT ON COLUMN tb_exception_info.yxstl IS '有效渗透率';
COMMENT ON COLUMN tb_exception_info.wjymd IS '完井液密度';
INSERT INTO tb_exception_info (jh, cb, qk, csfs, yl, jy, jp, yd, ydg, dcyl, cw, yxhd, yxstl, wjymd) VALUES
  ('G13-22', '采油二厂', '高台子', '油管传输', 1, 0, 0, 1195.1, 1187.3, 18.5, '高Ⅰ', 7.8, 120, 1.05);
