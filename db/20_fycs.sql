-- Fee maintenance (price tables read by the single-well cost sheets) and the single-well perforation
-- cost sheet. Ids of the price tables are drawn by the inserts from their sequences; tb_djskcb.id is the well's
-- skgysjb.id. Amounts are plain numeric, so a stored 4200 reads back as "4200" (the cost sheets
-- select the travel fee by that text).

CREATE SEQUENCE tb_clltf_seq START 100;
CREATE TABLE tb_clltf (
  id numeric PRIMARY KEY,
  cllt varchar(50),
  clltf numeric
);
COMMENT ON TABLE tb_clltf IS '车辆路途费';
COMMENT ON COLUMN tb_clltf.id IS '编号';
COMMENT ON COLUMN tb_clltf.cllt IS '车辆类别';
COMMENT ON COLUMN tb_clltf.clltf IS '车辆路途费(元)';

CREATE SEQUENCE tb_ddj_seq START 100;
CREATE TABLE tb_ddj (
  id numeric PRIMARY KEY,
  dx varchar(50),
  ddj numeric
);
COMMENT ON TABLE tb_ddj IS '弹单价';
COMMENT ON COLUMN tb_ddj.id IS '编号';
COMMENT ON COLUMN tb_ddj.dx IS '弹型';
COMMENT ON COLUMN tb_ddj.ddj IS '弹单价(元/发)';

CREATE SEQUENCE tb_qdj_seq START 100;
CREATE TABLE tb_qdj (
  id numeric PRIMARY KEY,
  qx varchar(50),
  zylqx varchar(50),
  dx varchar(50),
  qdj numeric,
  ddj numeric
);
COMMENT ON TABLE tb_qdj IS '枪单价';
COMMENT ON COLUMN tb_qdj.id IS '编号';
COMMENT ON COLUMN tb_qdj.qx IS '枪型';
COMMENT ON COLUMN tb_qdj.zylqx IS '装药量枪型';
COMMENT ON COLUMN tb_qdj.dx IS '弹型';
COMMENT ON COLUMN tb_qdj.qdj IS '枪单价(元/米)';
COMMENT ON COLUMN tb_qdj.ddj IS '弹单价(元/发)';

CREATE SEQUENCE tb_sgfs_seq START 100;
CREATE TABLE tb_sgfs (
  id numeric PRIMARY KEY,
  sgfs varchar(50)
);
COMMENT ON TABLE tb_sgfs IS '施工方式';
COMMENT ON COLUMN tb_sgfs.id IS '编号';
COMMENT ON COLUMN tb_sgfs.sgfs IS '施工方式';

CREATE SEQUENCE tb_jslx_seq START 100;
CREATE TABLE tb_jslx (
  id numeric PRIMARY KEY,
  jslx varchar(50)
);
COMMENT ON TABLE tb_jslx IS '结算类型';
COMMENT ON COLUMN tb_jslx.id IS '编号';
COMMENT ON COLUMN tb_jslx.jslx IS '结算类型';

CREATE SEQUENCE tb_skjs_seq START 100;
CREATE TABLE tb_skjs (
  id numeric PRIMARY KEY,
  sk_fs varchar(50),
  sk_xm varchar(50),
  sk_xm_xl varchar(50),
  sk_xm_mx varchar(50),
  jsdw varchar(20),
  jg numeric,
  bz varchar(200)
);
COMMENT ON TABLE tb_skjs IS '射孔结算价格';
COMMENT ON COLUMN tb_skjs.id IS '编号';
COMMENT ON COLUMN tb_skjs.sk_fs IS '射孔方式(枪型)';
COMMENT ON COLUMN tb_skjs.sk_xm IS '射孔项目(弹型)';
COMMENT ON COLUMN tb_skjs.sk_xm_xl IS '项目小类(施工类型)';
COMMENT ON COLUMN tb_skjs.sk_xm_mx IS '项目明细(施工方式)';
COMMENT ON COLUMN tb_skjs.jsdw IS '结算单位';
COMMENT ON COLUMN tb_skjs.jg IS '价格(元)';
COMMENT ON COLUMN tb_skjs.bz IS '备注';

CREATE TABLE tb_djskcb (
  id numeric PRIMARY KEY,
  jh varchar(30),
  sjrq timestamp(0),
  sgfs varchar(50),
  lx varchar(50),
  js numeric,
  xm varchar(100),
  dx varchar(50),
  qx varchar(50),
  zylqx varchar(50),
  fhlx varchar(50),
  jslx varchar(50),
  djsr numeric,
  skhd numeric,
  ds numeric,
  ddj numeric,
  dje numeric,
  djesz numeric,
  qc numeric,
  qdj numeric,
  qc2 numeric,
  qdj2 numeric,
  qje numeric,
  qjesz numeric,
  jcqc numeric,
  jcqdj numeric,
  jcqje numeric,
  qdhjje numeric,
  jcqjesz numeric,
  bzqcdjxh numeric,
  ybcldjxh numeric,
  ptybcl numeric,
  djclcb numeric,
  gdfy numeric,
  zjf numeric,
  qtbdfy numeric,
  djcb numeric,
  yy numeric,
  jdds numeric,
  jdds1 numeric,
  jd numeric,
  jdsk numeric,
  skhd2 numeric,
  clltf numeric
);
COMMENT ON TABLE tb_djskcb IS '单井射孔成本';
COMMENT ON COLUMN tb_djskcb.id IS '编号(射孔工艺数据 skgysjb.id)';
COMMENT ON COLUMN tb_djskcb.jh IS '井号';
COMMENT ON COLUMN tb_djskcb.sjrq IS '日期';
COMMENT ON COLUMN tb_djskcb.sgfs IS '施工方式';
COMMENT ON COLUMN tb_djskcb.lx IS '类型';
COMMENT ON COLUMN tb_djskcb.js IS '计数';
COMMENT ON COLUMN tb_djskcb.xm IS '项目';
COMMENT ON COLUMN tb_djskcb.dx IS '弹型';
COMMENT ON COLUMN tb_djskcb.qx IS '枪型';
COMMENT ON COLUMN tb_djskcb.zylqx IS '装药量枪型';
COMMENT ON COLUMN tb_djskcb.fhlx IS '复合类型';
COMMENT ON COLUMN tb_djskcb.jslx IS '结算类型';
COMMENT ON COLUMN tb_djskcb.djsr IS '单井收入';
COMMENT ON COLUMN tb_djskcb.skhd IS '射开厚度';
COMMENT ON COLUMN tb_djskcb.ds IS '弹数(发)';
COMMENT ON COLUMN tb_djskcb.ddj IS '弹单价(元)';
COMMENT ON COLUMN tb_djskcb.dje IS '弹金额';
COMMENT ON COLUMN tb_djskcb.djesz IS '弹金额(数值)';
COMMENT ON COLUMN tb_djskcb.qc IS '枪长(米)';
COMMENT ON COLUMN tb_djskcb.qdj IS '枪单价(元/米)';
COMMENT ON COLUMN tb_djskcb.qc2 IS '枪长2(米)';
COMMENT ON COLUMN tb_djskcb.qdj2 IS '枪单价2(元/米)';
COMMENT ON COLUMN tb_djskcb.qje IS '枪金额';
COMMENT ON COLUMN tb_djskcb.qjesz IS '枪金额(数值)';
COMMENT ON COLUMN tb_djskcb.jcqc IS '夹层枪长';
COMMENT ON COLUMN tb_djskcb.jcqdj IS '夹层枪单价(元/米)';
COMMENT ON COLUMN tb_djskcb.jcqje IS '夹层枪金额';
COMMENT ON COLUMN tb_djskcb.qdhjje IS '枪、弹合计金额(元)';
COMMENT ON COLUMN tb_djskcb.jcqjesz IS '夹层枪金额(数值)';
COMMENT ON COLUMN tb_djskcb.bzqcdjxh IS '爆炸器材单井消耗(元)';
COMMENT ON COLUMN tb_djskcb.ybcldjxh IS '一般材料单井消耗(元)';
COMMENT ON COLUMN tb_djskcb.ptybcl IS '平摊一般材料';
COMMENT ON COLUMN tb_djskcb.djclcb IS '单井材料成本(元/口)';
COMMENT ON COLUMN tb_djskcb.gdfy IS '固定费用';
COMMENT ON COLUMN tb_djskcb.zjf IS '折旧费';
COMMENT ON COLUMN tb_djskcb.qtbdfy IS '其他变动费用';
COMMENT ON COLUMN tb_djskcb.djcb IS '单井成本';
COMMENT ON COLUMN tb_djskcb.yy IS '盈余';
COMMENT ON COLUMN tb_djskcb.jdds IS '井段底深';
COMMENT ON COLUMN tb_djskcb.jdds1 IS '井段顶深';
COMMENT ON COLUMN tb_djskcb.jd IS '井段';
COMMENT ON COLUMN tb_djskcb.jdsk IS '井段/射开';
COMMENT ON COLUMN tb_djskcb.skhd2 IS '射开厚度(预算)';
COMMENT ON COLUMN tb_djskcb.clltf IS '车辆路途费';

INSERT INTO tb_clltf (id, cllt, clltf) VALUES (1, '一类车', 4200), (2, '二类车', 6600);
INSERT INTO tb_ddj (id, dx, ddj) VALUES (1, '102弹', 95.5), (2, '127弹', 128);
INSERT INTO tb_qdj (id, qx, zylqx, dx, qdj, ddj) VALUES
  (1, '102枪', '25g', '102弹', 1850, 95),
  (2, '102枪', '32g', '102弹', 2100, 110),
  (3, '127枪', '38g', '127弹', 2400, 128);
INSERT INTO tb_sgfs (id, sgfs) VALUES (1, '电缆输送'), (2, '油管输送'), (3, '复合管输');
INSERT INTO tb_jslx (id, jslx) VALUES (1, '分项结算'), (2, '大包结算');
-- sk_fs/sk_xm/sk_xm_xl/sk_xm_mx hold the gun type, charge type, construction type (skgysjb.sglx) and
-- construction method that the cost sheets filter by; ids 1 and 2 carry the charge type of tb_ddj ids 1
-- and 2 (the sheets look the charge-type list's value up here).
INSERT INTO tb_skjs (id, sk_fs, sk_xm, sk_xm_xl, sk_xm_mx, jsdw, jg, bz) VALUES
  (1, '102枪', '102弹', '电缆传输射孔', '电缆输送', '元/米', 1200, '按射开厚度计'),
  (2, '127枪', '127弹', '油管传输射孔', '油管输送', '元/米', 1500, '按射开厚度计'),
  (3, '102枪', '102弹', '油管传输射孔', '复合管输', '元/米', 1800, '按射开厚度计');
