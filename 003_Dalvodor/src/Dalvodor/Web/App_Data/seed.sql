-- The rows the shop needs to start (T-SQL, loaded after schema.sql): one administrator (sign-in admin / admin123),
-- the site settings row, the default template programme, the fixed information channels, one member level,
-- one delivery method, the three payment types and one custom-label kind.

INSERT INTO [MT_admin] ([ID], [username], [Password], [realName], [Sex], [IsManyUserLogin], [lastLoginIP], [CX_Stat], [CX_Diction]) VALUES (1, 'admin', '0192023A7BBD73250516F069DF18B500', 'Administrator', 1, 1, '127.0.0.1', 1, '1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,33,34,35,36,37,38,39,40,41,42,43,44,45,46,47,48,49,50,51,52,53,54,55,56,57,58,59,60,61,62,63,64,65,66,67,68,69,70,71,72,73,74,75,76,77,78,79,80,81,82,83,84,85,86,87,88,89,90,91,92,93,94,95,96,97,98,99,100');

INSERT INTO [MT_Config] ([id], [webName], [webUrl], [webInstallDir], [webAdminName], [webAdminEmail], [companyName], [companyTel], [companyAddr], [companyPost], [companyBankNo], [companyBankName], [companyFax], [webCopyRight], [QQ], [emailsmtp], [emailpwd], [webOpen], [webCloseDes], [moneyper], [userReg], [aftersales], [paycontent], [score]) VALUES (1, 'Shop', 'http://127.0.0.1/', '', 'admin', 'shop@127.0.0.1', 'Shop', '000-00000000', 'Shop Street 1', '000000', '', '', '', 'Copyright Shop', '', '127.0.0.1', 'shop', 1, 'Registration is closed.', 1, 'Membership terms.', 'After-sales service.', 'Payment instructions.', 'One point for every yuan paid.');

INSERT INTO [MT_TemplateProgramme] ([TP_ID], [TP_Name], [TP_Des], [TP_IsDefault]) VALUES (1, 'Default', 'Default template programme', 1);

INSERT INTO [MT_InforChannel] ([MT_ID], [MT_Name], [MT_DirName], [Type], [bz], [IsUse]) VALUES (3, N'新闻中心', 'news', '0', N'新闻', 1);
INSERT INTO [MT_InforChannel] ([MT_ID], [MT_Name], [MT_DirName], [Type], [bz], [IsUse]) VALUES (4, N'帮助中心', 'help', '0', N'帮助', 1);
INSERT INTO [MT_InforChannel] ([MT_ID], [MT_Name], [MT_DirName], [Type], [bz], [IsUse]) VALUES (5, N'商品', 'product', '0', N'商品', 1);
INSERT INTO [MT_InforChannel] ([MT_ID], [MT_Name], [MT_DirName], [Type], [bz], [IsUse]) VALUES (6, N'关于我们', 'about', '0', N'关于我们', 1);

INSERT INTO [MT_grade] ([id], [gradeName], [gradetage], [gradeintegral], [gradedefault]) VALUES (1, N'普通会员', 1, 0, 1);

INSERT INTO [MT_Delivery] ([id], [dname], [ddes], [flag]) VALUES (1, N'快递', N'快递送货上门', 1);

INSERT INTO [MT_PayOnLine] ([pay_ID], [pay_Name], [pay_JieKou], [pay_ZhangHao], [pay_MiYao], [pay_PrentID], [pay_Email], [pay_ZhiChiHB], [pay_IsOpen], [pay_MiaoShu], [paysele]) VALUES (1, N'网银在线', N'网银支付接口(国内)', '1001', 'chinabanktestkey', '', '', N'人民币,', 1, N'网银在线支付', 3);
INSERT INTO [MT_PayOnLine] ([pay_ID], [pay_Name], [pay_JieKou], [pay_ZhangHao], [pay_MiYao], [pay_PrentID], [pay_Email], [pay_ZhiChiHB], [pay_IsOpen], [pay_MiaoShu], [paysele]) VALUES (2, N'财付通', N'腾讯财付通', 'tenpaytestkey', '', '1200000000', '', N'人民币,', 1, N'财付通支付', 2);
INSERT INTO [MT_PayOnLine] ([pay_ID], [pay_Name], [pay_JieKou], [pay_ZhangHao], [pay_MiYao], [pay_PrentID], [pay_Email], [pay_ZhiChiHB], [pay_IsOpen], [pay_MiaoShu], [paysele]) VALUES (3, N'支付宝', N'支付宝支付接口', 'alipaytestkey', '', '2088000000000000', 'shop@127.0.0.1', N'人民币,', 1, N'支付宝支付', 1);

INSERT INTO [MT_CusLabelKind] ([CusLabelKind_ID], [CusLabelKind_Name]) VALUES (1, N'通用标签');
