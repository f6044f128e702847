-- System management: departments, roles, users, menus and the menus of each role.
-- Ids are drawn by the code as max+1 (GetNextID), so they are plain numeric keys.
-- The menu rows and the role-menu rows are in 90_menus.sql.

CREATE TABLE tb_sys_department (
  bum_id numeric PRIMARY KEY,
  bum_fid numeric DEFAULT 0,
  bum_bh varchar(50),
  bum_mc varchar(100) NOT NULL,
  bum_fzr varchar(50),
  bum_dh varchar(50),
  bum_ms varchar(200),
  bum_bz varchar(200),
  bum_zt numeric DEFAULT 1
);
COMMENT ON TABLE tb_sys_department IS '部门';
COMMENT ON COLUMN tb_sys_department.bum_id IS '部门编号';
COMMENT ON COLUMN tb_sys_department.bum_fid IS '上级部门编号(0为顶级)';
COMMENT ON COLUMN tb_sys_department.bum_bh IS '部门代码';
COMMENT ON COLUMN tb_sys_department.bum_mc IS '部门名称';
COMMENT ON COLUMN tb_sys_department.bum_fzr IS '负责人';
COMMENT ON COLUMN tb_sys_department.bum_dh IS '电话';
COMMENT ON COLUMN tb_sys_department.bum_ms IS '描述';
COMMENT ON COLUMN tb_sys_department.bum_bz IS '备注';
COMMENT ON COLUMN tb_sys_department.bum_zt IS '状态(1正常,0停用)';

CREATE TABLE tb_sys_role (
  jse_id numeric PRIMARY KEY,
  jse_name varchar(100) NOT NULL UNIQUE,
  jse_description varchar(200),
  jse_flag numeric DEFAULT 1
);
COMMENT ON TABLE tb_sys_role IS '角色';
COMMENT ON COLUMN tb_sys_role.jse_id IS '角色编号';
COMMENT ON COLUMN tb_sys_role.jse_name IS '角色名称';
COMMENT ON COLUMN tb_sys_role.jse_description IS '角色描述';
COMMENT ON COLUMN tb_sys_role.jse_flag IS '标志(1有效)';

CREATE TABLE tb_sys_user (
  use_id numeric PRIMARY KEY,
  use_code varchar(50) NOT NULL UNIQUE,
  use_name varchar(100) NOT NULL,
  use_bh varchar(50),
  use_password varchar(100),
  use_email varchar(100),
  use_phone varchar(50),
  use_ipadress varchar(50),
  use_macdress varchar(50),
  use_lasttime varchar(30),
  use_bz varchar(200),
  bum_id numeric,
  jse_id numeric,
  use_zt numeric DEFAULT 1
);
COMMENT ON TABLE tb_sys_user IS '用户';
COMMENT ON COLUMN tb_sys_user.use_id IS '用户编号';
COMMENT ON COLUMN tb_sys_user.use_code IS '登录代码';
COMMENT ON COLUMN tb_sys_user.use_name IS '姓名';
COMMENT ON COLUMN tb_sys_user.use_bh IS '工号';
COMMENT ON COLUMN tb_sys_user.use_password IS '密码';
COMMENT ON COLUMN tb_sys_user.use_email IS '电子邮件';
COMMENT ON COLUMN tb_sys_user.use_phone IS '电话';
COMMENT ON COLUMN tb_sys_user.use_ipadress IS 'IP地址';
COMMENT ON COLUMN tb_sys_user.use_macdress IS 'MAC地址';
COMMENT ON COLUMN tb_sys_user.use_lasttime IS '最后登录时间';
COMMENT ON COLUMN tb_sys_user.use_bz IS '备注';
COMMENT ON COLUMN tb_sys_user.bum_id IS '部门编号';
COMMENT ON COLUMN tb_sys_user.jse_id IS '角色编号';
COMMENT ON COLUMN tb_sys_user.use_zt IS '状态(1正常,0停用)';

CREATE TABLE tb_sys_menu (
  mnu_id numeric PRIMARY KEY,
  mnu_fid numeric DEFAULT 0,
  mnu_mc varchar(100) NOT NULL,
  mnu_url varchar(300),
  mnu_ms varchar(200),
  mnu_bz varchar(200),
  mnu_sx numeric DEFAULT 0,
  mnu_zt numeric DEFAULT 1
);
COMMENT ON TABLE tb_sys_menu IS '菜单';
COMMENT ON COLUMN tb_sys_menu.mnu_id IS '菜单编号';
COMMENT ON COLUMN tb_sys_menu.mnu_fid IS '上级菜单编号(0为顶级)';
COMMENT ON COLUMN tb_sys_menu.mnu_mc IS '菜单名称';
COMMENT ON COLUMN tb_sys_menu.mnu_url IS '链接地址';
COMMENT ON COLUMN tb_sys_menu.mnu_ms IS '描述';
COMMENT ON COLUMN tb_sys_menu.mnu_bz IS '备注';
COMMENT ON COLUMN tb_sys_menu.mnu_sx IS '顺序';
COMMENT ON COLUMN tb_sys_menu.mnu_zt IS '状态(1启用,0停用)';

CREATE TABLE tb_sys_role_menu (
  jsd_id numeric PRIMARY KEY,
  mnu_id numeric NOT NULL,
  jse_id numeric NOT NULL
);
COMMENT ON TABLE tb_sys_role_menu IS '角色菜单权限';
COMMENT ON COLUMN tb_sys_role_menu.jsd_id IS '编号';
COMMENT ON COLUMN tb_sys_role_menu.mnu_id IS '菜单编号';
COMMENT ON COLUMN tb_sys_role_menu.jse_id IS '角色编号';

INSERT INTO tb_sys_department (bum_id, bum_fid, bum_bh, bum_mc, bum_zt) VALUES (1, 0, 'XXZX', '信息中心', 1);
INSERT INTO tb_sys_role (jse_id, jse_name, jse_description, jse_flag) VALUES (1, '系统管理员', '管理系统的全部功能', 1);
INSERT INTO tb_sys_role (jse_id, jse_name, jse_description, jse_flag) VALUES (2, '设计员', '设计并管理本人的方案', 1);
INSERT INTO tb_sys_role (jse_id, jse_name, jse_description, jse_flag) VALUES (100000, '审核员', '审核全部设计员的方案并输出方案', 1);
INSERT INTO tb_sys_user (use_id, use_code, use_name, use_password, bum_id, jse_id, use_zt)
  VALUES (1, 'admin', '管理员', 'admin123', 1, 1, 1);
