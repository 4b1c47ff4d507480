/*
 * Keeps the full recipe category list in an Enterprise Library cache under a single key. Pages can
 * read the list and patch it after edits without reloading it from the database. Each helper
 * fetches the default cache manager on every call. SposCategoryList loads the list through the BLL
 * on a miss. The add, update and delete helpers build a new list from the cached one and store it
 * under the same key, so the old list object is never modified.
 */
using System.Data;
using System.Collections.Generic;

using Microsoft.Practices.EnterpriseLibrary.Caching;
using Norvalin.Model.Spos;


namespace Norvalin.WebUI.Common
{
    public class Caching
    {
        #region 缓存管理方法

        private static void CaCheFlush()
        {
            // The parameterless factory call returns the cache manager that configuration marks as
            // default.
            CacheManager cache = CacheFactory.GetCacheManager();

            cache.Flush();
        }

        private static void CaCheAdd(string KeyId, object objContent)
        {
            CacheManager cache = CacheFactory.GetCacheManager();

            cache.Add(KeyId, objContent);
        }

        private static object CaCheGetData(string KeyId)
        {
            CacheManager cache = CacheFactory.GetCacheManager();

            // Returns null when the key is absent, which callers test after casting.
            return cache.GetData(KeyId);
        }

        private static void CaCheRemove(string KeyId)
        {
            CacheManager cache = CacheFactory.GetCacheManager();

            cache.Remove(KeyId);
        }
        #endregion

        #region 食谱分类缓存
        /// <summary>
        /// 读取食谱分类缓存
        /// </summary>
        public static List<SposCategory> SposCategoryList
        {
            get
            {
                List<SposCategory> List = CaCheGetData("SposCategoryCache") as List<SposCategory>;
                // Capacity is tested, not Count, so an empty list with no allocated capacity also
                // counts as a miss. An empty category table is therefore reloaded on every read.
                if (List == null || List.Capacity <= 0)
                {
                    // An empty condition string loads every category.
                    List = BLL.Spos.SposCategory.GetModelList("");
                    CaCheAdd("SposCategoryCache", List);
                }
                return List;
            }
        }

        /// <summary>
        /// 增加缓存
        /// </summary>
        /// <param name="model">增加项</param>
        public static void SposCategoryListAdd(SposCategory model)
        {
            int mark = 0;
            // Works on a copy so the cached list is left unchanged while the new one is built.
            List<SposCategory> List = new List<SposCategory>(SposCategoryList);

            for (int i = 0; i < List.Count; i++)
            {
                // Inserts before the first item whose SortID is positive and larger than the new
                // one. With SortIDs 1, 3, 5, a new 4 goes to index 2, and a new 6 finds no larger
                // value.
                if (List[i].SortID > 0 && List[i].SortID > model.SortID)
                {
                    // Both branches insert at the same index; mark only records that an insert
                    // happened.
                    if (i > 0)
                    {
                        List.Insert(i, model);
                        mark = 1;
                    }
                    else
                    {
                        List.Insert(i, model);
                        mark = 2;
                    }
                    break;
                }
            }
            // No larger SortID was found, so the new item is appended at the end.
            if (mark < 1)
                List.Add(model);

            // Remove followed by Add swaps the rebuilt list in under the same key.
            CaCheRemove("SposCategoryCache");
            CaCheAdd("SposCategoryCache", List);
        }

        /// <summary>
        /// 更新缓存
        /// </summary>
        /// <param name="newModel">更新项</param>
        public static void SposCategoryListUpdate(SposCategory newModel)
        {
            // Rebuilds the list with the item whose id matches replaced in the same position. An
            // unknown id adds nothing, and a changed SortID does not move the item.
            List<SposCategory> List = new List<SposCategory>();

            foreach (SposCategory model in SposCategoryList)
            {
                if (model.ID == newModel.ID)
                {
                    List.Add(newModel);
                }
                else
                {
                    List.Add(model);
                }
            }

            CaCheRemove("SposCategoryCache");
            CaCheAdd("SposCategoryCache", List);
        }


        /// <summary>
        /// 删除缓存项
        /// </summary>
        /// <param name="Id">删除项ID</param>
        public static void SposCategoryListDelete(int Id)
        {
            // Removes only the first item with the given id. An unknown id re-caches an unchanged
            // copy.
            List<SposCategory> List = new List<SposCategory>(SposCategoryList);

            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].ID == Id)
                {
                    List.RemoveAt(i);
                    break;
                }
            }

            CaCheRemove("SposCategoryCache");
            CaCheAdd("SposCategoryCache", List);
        }

        /// <summary>
        /// 按id取得缓存项
        /// </summary>
        public static List<SposCategory> GetSposCategoryById(int Id)
        {
            // Returns a list that is empty when no category has the id.
            List<SposCategory> List = new List<SposCategory>();

            foreach (SposCategory model in SposCategoryList)
            {
                if (model.ID == Id)
                    List.Add(model);
            }

            return List;
        }

        /// <summary>
        /// 按id取得缓存分类名称
        /// </summary>
        public static string GetSposCategoryNameById(int Id)
        {
            // The loop does not stop at a match, so with duplicate ids the last one wins. An
            // unknown id gives an empty string.
            string name="";
            foreach (SposCategory model in SposCategoryList)
            {
                if (model.ID == Id)
                    name = model.Name;
            }
            return name;
        }

        /// <summary>
        /// 按分类名称取得分类Id
        /// </summary>
        public static int GetSposCategoryIdByName(string Name)
        {
            // Uses an exact, case-sensitive comparison, and the last matching name wins. 0 is
            // returned when nothing matches.
            int _id=0;
            foreach (SposCategory model in SposCategoryList)
            {
                if (model.Name == Name)
                    _id = model.ID;
            }
            return _id;
        }

        /// <summary>
        /// 清除食谱分类缓存
        /// </summary>
        public static void RemoveSposCategoryList()
        {
            // Dropping the key makes the next SposCategoryList read reload from the database.
            CaCheRemove("SposCategoryCache");
        }
        #endregion
    }
}
