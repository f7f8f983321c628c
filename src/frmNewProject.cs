/*
 * Generates a Java project skeleton on disk from text templates, in one of two modes picked by the
 * check box. In the built-in mode, the click handler checks the inputs, fills the shared
 * GlobalConfig.Item and writes the project-level files on the UI thread. It then starts the
 * background worker, which reads every table from DBInfoHelper and writes each table's pojo,
 * request pojo, mapper, mapper XML, service, service implementation and controller. In the custom
 * mode, CusTemplatesGenerate picks a CustomTemplates folder by database, counts its entries and
 * starts the worker, which walks the folder recursively with GetFile and mirrors it under the
 * chosen path. Both modes share the form's fields and counters, report progress through
 * ReportProgress to ProgressChanged, and finish in RunWorkerCompleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using ICSharpCode.TextEditor;
using System.IO;
using selvoVel.MilarioTemplating;
using selvoVel.Common;
using selvoVel.Model;

namespace selvoVel
{
    public partial class frmNewProject : Form
    {
        /// <summary>
        /// Group and artifact joined with a dot; in the built-in mode it also gives the Java source
        /// folder, with dots turned into slashes.
        /// </summary>
        private string package = "";
        /// <summary>
        /// Holds the same value as package and is passed to GetModel_Swagger for the request pojo
        /// files.
        /// </summary>
        private string package_no_pre = "";
        private string author = "";
        private string path = "";
        private string artifact = "";
        private string group = "";
        private StringBuilder sb = null;
        /// <summary>
        /// Public and loaded only while null, so a list assigned before generation is used as it
        /// is, and a loaded list is reused by later runs of this form.
        /// </summary>
        public List<TableModel> ltTable = null;
        /// <summary>
        /// Columns of the table being processed; overwritten for each table by the worker or by
        /// GetFile.
        /// </summary>
        private List<ColModel> ltCol = null;
        DataTable dt = new DataTable();
        /// <summary>
        /// Relative to basepath; for group com.milario and artifact milarioDemo it is
        /// "/src/main/java/com/milario/milarioDemo".
        /// </summary>
        string rootpath = "";
        string basepath = "";
        /// <summary>
        /// Root of the custom template tree, set by CusTemplatesGenerate; GetFile strips it from
        /// each template's full path to get the output path relative to basepath.
        /// </summary>
        string StartupPath = "";

        /// <summary>
        /// Template texts are read once by the click handler and rendered by the worker once for
        /// each table.
        /// </summary>
        string pojoTpl = "";
        string viewpojoTpl = "";
        string mapperTpl = "";
        string mapperXMLTpl = "";
        string IServiceTpl = "";
        string ServiceImplTpl = "";
        string ControllerTpl = "";
        string rootpath_test = "";

        /// <summary>
        /// Progress state written by DoWork and by the GetFile recursion: i counts finished items,
        /// total is the divisor and barPrecent is i * 100 / total, truncated.
        /// </summary>
        int barPrecent = 0;
        int total = 0;
        int i = 0;
        /// <summary>
        /// Number of files plus directories under the custom template root, set by GetFileCount and
        /// used as total in the custom mode.
        /// </summary>
        int fileCount = 0;

        public frmNewProject()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a folder picker at the current path; after the dialog closes, the text box takes
        /// SelectedPath back, whichever button closed it.
        /// </summary>
        private void btnSelectPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.SelectedPath = txtProPath.Text;

            fb.ShowDialog();
            txtProPath.Text = fb.SelectedPath;
        }

       

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // 生成进行中时不再响应，以免改动worker正在读取的字段
            if (bgwCreate.IsBusy)
            {
                return;
            }
            // The custom mode does its own checks and setup, so none of the built-in steps below
            // run for it.
            if (chkCusTemplates.Checked)
            {
                //使用CustomTemp目录下的模板进行Generate
                CusTemplatesGenerate();
                return;
            }
            txtInfo.Text = "";

            // Each required field is checked in order; the first empty one gets the focus and
            // generation stops with no message.
            path = txtProPath.Text;
            if (String.IsNullOrEmpty(path))
            {
                txtProPath.Focus();
                return;
            }
            author = txtAuthor.Text;
            if (String.IsNullOrEmpty(author))
            {
                txtAuthor.Focus();
                return;
            }
            group = txtGroup.Text;
            if (String.IsNullOrEmpty(group))
            {
                txtGroup.Focus();
                return;
            }
            artifact = txtArtifact.Text;
            if (String.IsNullOrEmpty(artifact))
            {
                txtArtifact.Focus();
                return;
            }

            package = group + "." + artifact;
            // With group com.milario and artifact milarioDemo, both fields become
            // "com.milario.milarioDemo".
            package_no_pre = group + "." + artifact;
            rootpath = "/src/main/java/" + package.Replace(".", "/");
            rootpath_test = "/src/test/java/" + package.Replace(".", "/");
            basepath = path;

            string pomTpl = "";
            // GlobalConfig.Item is shared state that the template code reads; it must be filled
            // before any template below is expanded.
            GlobalConfig.Item.Author = txtAuthor.Text;
            GlobalConfig.Item.PackageName = package;
            GlobalConfig.Item.GroupId = group;
            GlobalConfig.Item.ArtifactId = CodeHelper.ConvertToPascal(artifact, "_");
            // This model carries only author and package, which is enough for the project-level
            // files expanded with HandleTableInfo; per-table files get a full model in the worker.
            TableModel model = new TableModel();
            model.Author = txtAuthor.Text;
            model.PackageName = package;
            MilarioTemplate template = new MilarioTemplate(model, "");
            try
            {

                //开始创建基本目录结构
                CreateDir(basepath + rootpath_test);
                // CreateDirectory also builds every missing parent folder, so these two calls
                // create the whole test tree and main package tree.
                CreateDir(basepath + rootpath+"/comm");

                //读取模板内容
                pojoTpl = File.ReadAllText(Application.StartupPath + "\\Template\\XXPojo.txt", new UTF8Encoding(false));
                mapperTpl = File.ReadAllText(Application.StartupPath + "\\Template\\XXMapper.txt", new UTF8Encoding(false));
                mapperXMLTpl = File.ReadAllText(Application.StartupPath + "\\Template\\XXMapper.XML.txt", new UTF8Encoding(false));
                IServiceTpl = File.ReadAllText(Application.StartupPath + "\\Template\\IXXService.txt", new UTF8Encoding(false));
                ServiceImplTpl = File.ReadAllText(Application.StartupPath + "\\Template\\XXServiceImpl.txt", new UTF8Encoding(false));
                ControllerTpl = File.ReadAllText(Application.StartupPath + "\\Template\\XXController.txt", new UTF8Encoding(false));

                // The pom template depends on the database; for any other database value pomTpl
                // stays empty and pom.xml is written from an empty template.
                if (GlobalConfig.Config.DB == EnumDB.Oracle)
                {
                    pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\pom.txt", new UTF8Encoding(false));
                } else if (GlobalConfig.Config.DB == EnumDB.MySQL)
                {
                    pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\pom_mysql.txt", new UTF8Encoding(false));
                }
                else if (GlobalConfig.Config.DB == EnumDB.PostgreSQL)
                {
                    pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\pom_postgresql.txt", new UTF8Encoding(false));
                }
                //创建pom.xml
                File.WriteAllText(basepath + "/pom.xml", template.HandleTableInfo(pomTpl), new UTF8Encoding(false));


                //ApplicationTests.java
                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\ApplicationTests.txt", new UTF8Encoding(false));
                File.WriteAllText(basepath + rootpath_test + "/" + GlobalConfig.Item.ArtifactId + "ApplicationTests.java", template.HandleTableInfo(pomTpl), new UTF8Encoding(false));


                //Application.java
                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\Application.txt", new UTF8Encoding(false));
                // The class name starts with the Pascal-cased artifact set in
                // GlobalConfig.Item.ArtifactId above.
                File.WriteAllText(basepath + rootpath + "/" + GlobalConfig.Item.ArtifactId + "Application.java", template.HandleTableInfo(pomTpl), new UTF8Encoding(false));
                //SwaggerConfig.java
                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\SwaggerConfig.txt", new UTF8Encoding(false));
                File.WriteAllText(basepath + rootpath + "/SwaggerConfig.java", template.HandleTableInfo(pomTpl), new UTF8Encoding(false));


                // The files from here on use the overloads without an encoding argument;
                // WriteAllText then writes UTF-8 with no byte order mark.
                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\Response.txt");
                File.WriteAllText(basepath + rootpath + "/comm/Response.java", template.HandleTableInfo(pomTpl));

                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\ResultCodeEnum.txt");
                File.WriteAllText(basepath + rootpath + "/comm/ResultCodeEnum.java", template.HandleTableInfo(pomTpl));

                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\ResponseUtil.txt");
                File.WriteAllText(basepath + rootpath + "/comm/ResponseUtil.java", template.HandleTableInfo(pomTpl));



                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\InterceptorConfiguration.txt");
                File.WriteAllText(basepath + rootpath + "/comm/InterceptorConfiguration.java", template.HandleTableInfo(pomTpl));

                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\SecurityAdapter.txt");
                File.WriteAllText(basepath + rootpath + "/comm/SecurityAdapter.java", template.HandleTableInfo(pomTpl));

                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\GlobalExceptionHandle.txt");
                File.WriteAllText(basepath + rootpath + "/comm/GlobalExceptionHandle.java", template.HandleTableInfo(pomTpl));

                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\CORSFilter.java");
                File.WriteAllText(basepath + rootpath + "/comm/CORSFilter.java", template.HandleTableInfo(pomTpl));

                // The worker writes into these folders without creating them, so they must exist
                // before it starts.
                CreateDir(basepath + rootpath + "/controller");
                CreateDir(basepath + rootpath + "/mapper");
                CreateDir(basepath + rootpath + "/pojo");
                CreateDir(basepath + rootpath + "/service");
                CreateDir(basepath + rootpath + "/service/impl");
                CreateDir(basepath + rootpath + "/viewpojo");

                //资源文件
                CreateDir(basepath + "/src/main/resources/mapper");
                // The properties template is chosen by database the same way as the pom template
                // above.
                if (GlobalConfig.Config.DB == EnumDB.Oracle)
                {
                    pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\properties.txt", new UTF8Encoding(false));
                }else if (GlobalConfig.Config.DB == EnumDB.MySQL)
                {
                    pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\properties_mysql.txt", new UTF8Encoding(false));
                }
                else if (GlobalConfig.Config.DB == EnumDB.PostgreSQL)
                {
                    pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\properties_postgresql.txt", new UTF8Encoding(false));
                }
                File.WriteAllText(basepath + "/src/main/resources/application.properties", template.HandleTableInfo(pomTpl), new UTF8Encoding(false));

                pomTpl = File.ReadAllText(Application.StartupPath + "\\Template\\logback-spring-dev.xml", Encoding.UTF8);
                File.WriteAllText(basepath + "/src/main/resources/logback-spring-dev.xml", template.HandleTableInfo(pomTpl), new UTF8Encoding(false));


                // The worker starts only after every project-level file was written; an exception
                // before this line leaves it unstarted and is shown in the message box below.
                bgwCreate.RunWorkerAsync();

            }
            catch (Exception ex)
            {
                MessageBox.Show("创建失败：" + ex.Message);
            }
        }
        /// <summary>
        /// Creates the folder only when missing; CreateDirectory builds any missing parents as
        /// well.
        /// </summary>
        private void CreateDir(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Runs on the worker thread; an exception thrown here ends the run and reaches
        /// RunWorkerCompleted as e.Error.
        /// </summary>
        private void bgwCreate_DoWork(object sender, DoWorkEventArgs e)
        {
            if (chkCusTemplates.Checked)
            {
                //使用CustomTemp目录下的模板进行Generate
                barPrecent = 0;
                // GetFile adds one to i for each file and for each directory, the same items
                // GetFileCount counted, so the bar ends at 100.
                total = fileCount;
                i = 0;
                GetFile(StartupPath);
                bgwCreate.ReportProgress(100, "");
                return;
            }
            //使用内置模板
            barPrecent = 0;
            // The counters are reset on each run, because the form can run generation more than
            // once.
            total = 0;
            i = 0;
            if (this.ltTable == null)
            {
                this.ltTable = DBInfoHelper.GetTableInfo();
            }

            string Table_Name = "";
            string Table_Comments = "";
            string viewpojoContent = "";
            foreach (TableModel item in ltTable)
            {
                // Example: with 4 tables, the third table gives i = 3 and barPrecent = (int)(3 /
                // 4.0 * 100) = 75.
                total = ltTable.Count;
                i++;
                barPrecent = (int)((double)i / total * 100);

                Table_Name = item.Table_Name;
                Table_Comments = item.Table_Comments;

                ltCol = DBInfoHelper.GetColInfoByTable(Table_Name, false);

                // A table counts as having a primary key when a column has IsPK equal to "1"; a
                // table without one is logged and skipped, but i was already raised, so the bar
                // still moves.
                ColModel PKCol = ltCol.Find(o => o.IsPK == "1");
                if (PKCol == null)
                {
                    bgwCreate.ReportProgress(barPrecent, Table_Name + "缺少主键,不进行生成;");
                    continue;
                }
                #region 设置GlobalConfig.Item.

                // These shared values are overwritten for each table, so they hold only the
                // current table while its files are rendered.
                GlobalConfig.Item.Table_Name = item.Table_Name;
                GlobalConfig.Item.Table_Name_Pascal = CodeHelper.ConvertToPascal(Table_Name, "_");
                GlobalConfig.Item.Table_Comments = item.Table_Comments;
                GlobalConfig.Item.Table_Name_Pascal_FirstLetterToLower = CodeHelper.FirstLetterToLower(GlobalConfig.Item.Table_Name_Pascal);

                GlobalConfig.Item.PrivateFields = CodeHelper.GetPrivateFields(ltCol);
                GlobalConfig.Item.PublicAttributes = CodeHelper.GetPublicAttributes(ltCol);
                GlobalConfig.Item.BaseValidate = CodeHelper.GetBaseValidate(ltCol, "1");
                GlobalConfig.Item.BaseValidateNotContainPKColumn = CodeHelper.GetBaseValidate(ltCol, "0");
                GlobalConfig.Item.BaseResultMap = CodeHelper.GetBaseResultMap(ltCol);
                GlobalConfig.Item.Base_Column_List = CodeHelper.GetBase_Column_List(ltCol);
                GlobalConfig.Item.insert = CodeHelper.GetInsert(ltCol);
                GlobalConfig.Item.insertSelective = CodeHelper.GetInsertSelective(ltCol);
                GlobalConfig.Item.updateByPrimaryKey = CodeHelper.GetUpdateByPrimaryKey(ltCol);
                GlobalConfig.Item.updateByPrimaryKeySelective = CodeHelper.GetUpdateByPrimaryKeySelective(ltCol);
                #endregion

                #region 设置TableModel

                // The per-table model reads its columns again from the database and splits them
                // into the key column and the other columns for the templates.
                TableModel model = new TableModel();
                model.Author = GlobalConfig.Item.Author;
                model.PackageName = GlobalConfig.Item.PackageName;
                model.Table_Name = item.Table_Name;
                model.Table_Name_Pascal = CodeHelper.ConvertToPascal(Table_Name, "_");
                model.Table_Name_Camel = CodeHelper.ConvertToCamel(Table_Name, "_");
                model.Table_Name_Lower = item.Table_Name.ToLower();
                model.Table_Name_Upper = item.Table_Name.ToUpper();
                model.Table_Comments = item.Table_Comments;
                model.Table_Name_Pascal_FirstLetterToLower = CodeHelper.FirstLetterToLower(model.Table_Name_Pascal);
                model.ltCols = DBInfoHelper.GetColInfoByTable(Table_Name,false);
                model.PKCol = model.ltCols.Find(o => o.IsPK == "1");
                model.ltColsExclusionPKCol = model.ltCols.FindAll(o => o.IsPK != "1");
                #endregion

                /*使用默认模板*/
               /*生成pojo*/
                MilarioTemplate template = new MilarioTemplate(model, pojoTpl);
                // Each template gets its own MilarioTemplate over the same model; an existing file
                // of the same name is overwritten.
                File.WriteAllText(basepath + rootpath + "/pojo/" + model.Table_Name_Pascal + ".java", template.Render());


                /*生成viewpojoContent*/
                viewpojoContent = CodeHelper.GetModel_Swagger(Table_Name, ltCol, Table_Comments, package_no_pre, author);

                File.WriteAllText(basepath + rootpath + "/viewpojo/Req" + model.Table_Name_Pascal + ".java", viewpojoContent);

                template = new MilarioTemplate(model, mapperTpl);
                File.WriteAllText(basepath + rootpath + "/mapper/" + model.Table_Name_Pascal + "Mapper.java", template.Render());

                template = new MilarioTemplate(model, mapperXMLTpl);
                File.WriteAllText(basepath + "/src/main/resources/mapper/" + model.Table_Name_Pascal + "Mapper.xml", template.Render());

                template = new MilarioTemplate(model, IServiceTpl);
                File.WriteAllText(basepath + rootpath + "/service/I" + model.Table_Name_Pascal + "Service.java", template.Render());

                template = new MilarioTemplate(model, ServiceImplTpl);
                File.WriteAllText(basepath + rootpath + "/service/impl/" + model.Table_Name_Pascal + "ServiceImpl.java", template.Render());

                template = new MilarioTemplate(model, ControllerTpl);
                File.WriteAllText(basepath + rootpath + "/controller/" + model.Table_Name_Pascal + "Controller.java", template.Render());


                // An empty message moves only the bar; ProgressChanged writes no log line for it.
                bgwCreate.ReportProgress(barPrecent, "");
            }
            bgwCreate.ReportProgress(100, "");
        }

        /// <summary>
        /// Runs on the UI thread, so it can touch the controls; non-empty messages are appended to
        /// the log one per line.
        /// </summary>
        private void bgwCreate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            if (!String.IsNullOrEmpty(e.UserState.ToString()))
            {
                txtInfo.Text = txtInfo.Text + e.UserState.ToString() + "\r\n";
            }
        }

        /// <summary>
        /// On error only the message is shown; on success Explorer opens at the path read from the
        /// text box when generation started.
        /// </summary>
        private void bgwCreate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("创建失败：" + e.Error.Message);
                return;
            }
            MessageBox.Show("创建成功!");
            System.Diagnostics.Process.Start("explorer.exe", path);
        }

        private void frmNewProject_Load(object sender, EventArgs e)
        {

        }

        private void CusTemplatesGenerate()
        {
            #region 基本验证
            // The same field checks as in the built-in mode; rootpath and the built-in templates
            // are not set here, because the custom mode takes its layout from the template folder.
            txtInfo.Text = "";

            path = txtProPath.Text;
            if (String.IsNullOrEmpty(path))
            {
                txtProPath.Focus();
                return;
            }
            author = txtAuthor.Text;
            if (String.IsNullOrEmpty(author))
            {
                txtAuthor.Focus();
                return;
            }
            group = txtGroup.Text;
            if (String.IsNullOrEmpty(group))
            {
                txtGroup.Focus();
                return;
            }
            artifact = txtArtifact.Text;
            if (String.IsNullOrEmpty(artifact))
            {
                txtArtifact.Focus();
                return;
            }

            package = group + "." + artifact;
            // The message box only informs; its result is not checked, so generation goes on after
            // it closes.
            MessageBox.Show("请确认包名["+package+"]:与文件结构是否一致，这很重要！");

            basepath = path;
            #endregion
            
            // Filled before the worker starts, because GetFile expands file names and contents
            // from these shared values.
            GlobalConfig.Item.Author = txtAuthor.Text;
            GlobalConfig.Item.PackageName = package;
            GlobalConfig.Item.GroupId = group;
            GlobalConfig.Item.ArtifactId = CodeHelper.ConvertToPascal(artifact, "_");
        
            // Oracle and MySQL have their own folders; any other database value uses the
            // PostgreSQL folder.
            if (GlobalConfig.Config.DB == EnumDB.Oracle)
            {
                StartupPath = Application.StartupPath + "\\CustomTemplates\\Oracle\\";
               
            } else if (GlobalConfig.Config.DB == EnumDB.MySQL)
            {
                StartupPath = Application.StartupPath + "\\CustomTemplates\\MySQL\\";
            }
            else
            {
                StartupPath = Application.StartupPath + "\\CustomTemplates\\PostgreSQL\\";
            }
            // 与DirectoryInfo.FullName同一写法（Mono下为'/'），GetFile才能截去模板根目录
            StartupPath = new DirectoryInfo(StartupPath).FullName;
            // The count must be complete before the worker starts, because DoWork copies it into
            // total.
            fileCount = 0;
            GetFileCount(StartupPath);
            bgwCreate.RunWorkerAsync();

        }

        /// <summary>
        /// 返回父级目录路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string GetFullPath(string path)
        {
            // Example: "E:\\out\\src\\pom.xml" gives "E:\\out\\src"; a path with no backslash
            // makes LastIndexOf return -1, which Substring rejects with an exception.
            string parentPath = "";
            //如果当前路径不为空
            if (!string.IsNullOrEmpty(path))
            {
                //返回当前路径的父级目录
                parentPath = path.Substring(0, path.LastIndexOf("\\"));
            }
            return parentPath;
        }

        /// <summary>
        /// Counts each file once and each subdirectory once, recursively; a root with 2 files and
        /// one folder holding 3 files gives 2 + 1 + 3 = 6, the same number of steps GetFile
        /// reports.
        /// </summary>
        private void GetFileCount(string path)
        {
            DirectoryInfo root = new DirectoryInfo(path);
            FileInfo[] files = root.GetFiles();
            DirectoryInfo[] dirs = root.GetDirectories();
            foreach (FileInfo file in files)
            {
                fileCount++;
            }
            foreach (DirectoryInfo dir in dirs)
            {
                fileCount++;
                GetFileCount(dir.FullName);
            }
        }


        /// <summary>
        /// Walks the template tree depth first, writing each file under basepath at the same
        /// relative path, then mirroring each subdirectory and walking into it.
        /// </summary>
        public void GetFile(string path)
        {
            DirectoryInfo root = new DirectoryInfo(path);
            FileInfo[] files = root.GetFiles();
            DirectoryInfo[] dirs = root.GetDirectories();

            foreach (FileInfo file in files)
            {
                // Progress is counted before the file is processed, so one unfinished file still
                // counts in the bar.
                i++;
                barPrecent = (int)((double)i / total * 100);
                bgwCreate.ReportProgress(barPrecent, "");

                string fileContent = File.ReadAllText(file.FullName,Encoding.UTF8);
                //文件路径
                string origPath = basepath + "\\" + file.FullName.Replace(StartupPath,"");
                string parentPath = GetFullPath(origPath);
                // The parent folder is created first, because WriteAllText does not create
                // folders.
                if (!Directory.Exists(parentPath))
                {
                    Directory.CreateDirectory(parentPath);
                }
                //文件名
                string origName = file.Name;
                string newName=file.Name;
                // A file whose name contains "${Table_Name_" yields one output file for each table
                // that has a primary key.
                if (file.Name.Contains("${Table_Name_"))
                {
                    //包含表名的模板，都用此模板的方法
                    if (this.ltTable == null)
                    {
                        this.ltTable = DBInfoHelper.GetTableInfo();
                    }
                    string Table_Name = "";
                    string Table_Comments = "";
                    string viewpojoContent = "";
                    foreach (TableModel item in ltTable)
                    {
                        Table_Name = item.Table_Name;
                        Table_Comments = item.Table_Comments;

                        ltCol = DBInfoHelper.GetColInfoByTable(Table_Name, false);

                        // The skip message is logged again for each table-named template file that
                        // is met.
                        ColModel PKCol = ltCol.Find(o => o.IsPK == "1");
                        if (PKCol == null)
                        {
                            bgwCreate.ReportProgress(barPrecent, Table_Name + "缺少主键,不进行生成;");
                            continue;
                        }
                        #region 设置GlobalConfig.Item.

                        // Set for the current table before its file name is expanded and its
                        // template rendered.
                        GlobalConfig.Item.Table_Name = item.Table_Name;
                        GlobalConfig.Item.Table_Name_Pascal = CodeHelper.ConvertToPascal(Table_Name, "_");
                        GlobalConfig.Item.Table_Comments = item.Table_Comments;
                        GlobalConfig.Item.Table_Name_Pascal_FirstLetterToLower = CodeHelper.FirstLetterToLower(GlobalConfig.Item.Table_Name_Pascal);

                        GlobalConfig.Item.PrivateFields = CodeHelper.GetPrivateFields(ltCol);
                        GlobalConfig.Item.PublicAttributes = CodeHelper.GetPublicAttributes(ltCol);
                        GlobalConfig.Item.BaseValidate = CodeHelper.GetBaseValidate(ltCol, "1");
                        GlobalConfig.Item.BaseValidateNotContainPKColumn = CodeHelper.GetBaseValidate(ltCol, "0");
                        GlobalConfig.Item.BaseResultMap = CodeHelper.GetBaseResultMap(ltCol);
                        GlobalConfig.Item.Base_Column_List = CodeHelper.GetBase_Column_List(ltCol);
                        GlobalConfig.Item.insert = CodeHelper.GetInsert(ltCol);
                        GlobalConfig.Item.insertSelective = CodeHelper.GetInsertSelective(ltCol);
                        GlobalConfig.Item.updateByPrimaryKey = CodeHelper.GetUpdateByPrimaryKey(ltCol);
                        GlobalConfig.Item.updateByPrimaryKeySelective = CodeHelper.GetUpdateByPrimaryKeySelective(ltCol);
                        #endregion

                        #region 设置TableModel

                        TableModel model = new TableModel();
                        model.Author = GlobalConfig.Item.Author;
                        model.PackageName = GlobalConfig.Item.PackageName;
                        model.Table_Name = item.Table_Name;
                        model.Table_Name_Pascal = CodeHelper.ConvertToPascal(Table_Name, "_");
                        model.Table_Name_Camel = CodeHelper.ConvertToCamel(Table_Name, "_");
                        model.Table_Name_Lower = item.Table_Name.ToLower();
                        model.Table_Name_Upper = item.Table_Name.ToUpper();
                        model.Table_Comments = item.Table_Comments;
                        model.Table_Name_Pascal_FirstLetterToLower = CodeHelper.FirstLetterToLower(model.Table_Name_Pascal);
                        model.ltCols = DBInfoHelper.GetColInfoByTable(Table_Name, false);
                        model.PKCol = model.ltCols.Find(o => o.IsPK == "1");
                        model.ltColsExclusionPKCol = model.ltCols.FindAll(o => o.IsPK != "1");
                        #endregion


                        string origFileName= file.Name;
                        /*使用自定义模板生成文件*/
                        newName = ConfigItem.ReplaceParameter_Table(origFileName);
                        string fullPath =  origPath.Replace(file.Name, newName);

                        MilarioTemplate template = new MilarioTemplate(model, fileContent);
                        // Written as UTF-8 with no byte order mark; a table whose expanded name
                        // matches an earlier one overwrites that file.
                        File.WriteAllText(fullPath, template.Render(),new UTF8Encoding(false));
                        Console.WriteLine(fullPath);
                    }
               
                }
                else
                {
                    //判断文件名中包含${XXXX}
                    if (file.Name.Contains("${"))
                    {
                        string origFileName= file.Name;
                        newName = ConfigItem.ReplaceParameter(origFileName);
                        string fullPath =  origPath.Replace(file.Name, newName);
                        //替换文件内容并生成这个文件
                        File.WriteAllText(fullPath, ConfigItem.ReplaceParameter(fileContent),new UTF8Encoding(false));
                    }
                    else
                    {
                        //不包含表名的模板，就直接替换变量参数替换到新文件
                        File.WriteAllText(origPath, ConfigItem.ReplaceParameter(fileContent), new UTF8Encoding(false));
                    }
                 
                }
            }
            // Each subdirectory is mirrored even when empty; directory names are copied as they
            // are, since only file names go through placeholder replacement.
            foreach (DirectoryInfo dir in dirs)
            {
                string sPath = basepath + "\\" + dir.FullName.Replace(StartupPath, "");
                if (!Directory.Exists(sPath))
                {
                    Directory.CreateDirectory(sPath);
                }
                GetFile(dir.FullName);
                // The directory is counted only after its whole subtree is done, matching its
                // single count in GetFileCount.
                i++;
                barPrecent = (int)((double)i / total * 100);
                bgwCreate.ReportProgress(barPrecent, "");
            }
        }

        
    }
}
