/*
 * Carries one template programme row as four settable properties, filled either one at a time
 * after the empty constructor or all together through the four-argument constructor.
 */
namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// A template programme: a row of MT_TemplateProgramme.
    /// </summary>
    public class TemplateModel
    {
        public TemplateModel()
        {
        }

        /// <summary>
        /// Assigns each argument to its matching property as passed, with no checks, so a null name
        /// or description stays null.
        /// </summary>
        public TemplateModel(int tpId, string tpName, string tpDes, int tpIsDefault)
        {
            TP_ID = tpId;
            TP_Name = tpName;
            TP_Des = tpDes;
            TP_IsDefault = tpIsDefault;
        }

        /// <summary>方案编号</summary>
        public int TP_ID { get; set; }

        /// <summary>方案名称</summary>
        public string TP_Name { get; set; }

        /// <summary>方案描述</summary>
        public string TP_Des { get; set; }

        /// <summary>是否默认方案 (1 = default)</summary>
        public int TP_IsDefault { get; set; }
    }
}
