/*
 * Business rules for roles, their definition rows (RoleDef), and the security objects a role
 * grants. Reads go through Roles, RoleDefs or SecuObjs data-access objects in using blocks and
 * substitute an empty dataset for null. Update assigns sequence IDs to new rows, then saves a role
 * and its RoleDef rows in one SQL transaction on its own connection. On database failure it
 * returns false instead of throwing, and it accepts changes only after a commit.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.Common;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// Role 的摘要说明。
	/// 2007/12/14 修改
	/// DataAccess类的用using引入,使这些类的Dispose方法可以被执行，从而保证连接都被释放
	/// 修正QueryRole漏掉信息
	/// 2007/12/14
	/// </summary>
	public class Role
	{
		public Role()
		{
		}

		/// <summary>
		/// 生成NextRoleID
		/// 2007/12/14修改
		/// 不再提供参数默认值，以前默认值为0
		/// </summary>
		/// <returns></returns>
		public string NextRoleID()
		{
			Seq seq=new Seq();
			int num=seq.GetNextValue("RoleID");
			// The counter is zero-padded to five digits behind the prefix, e.g. 12 gives "R00012".
			return "R"+num.ToString("00000");
		}

		/// <summary>
		/// 生成NextRodeDescID
		/// 2007/12/14修改
		/// 不再提供参数默认值，以前默认值为0
		/// </summary>
		/// <returns></returns>
		public string NextRodeDescID()
		{
			Seq seq=new Seq();
			int num=seq.GetNextValue("RoleDefID");
			// Draws from the RoleDefID counter and pads to four digits, e.g. 5 gives "RD0005".
			return "RD"+num.ToString("0000");
		}


		/// <summary>
		/// 根据Role查找Role及角色的属性
		/// 2007/12/14修改
		/// 避免null返回
		/// </summary>
		/// <param name="id"></param>
		/// <returns>RoleData</returns>
		public RoleData GetRoleByRoleID(string id)
		{
			RoleData roleData;
			try
			{
				using(Roles roles=new Roles())
				{
					roleData=roles.LoadRoleByRoleID(id);
				}
				if(null==roleData)
				{
					roleData=new RoleData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return roleData;			
		}

		/// <summary>
		/// 根据Role查找RoleDef
		/// 2007/12/14修改
		/// 避免null返回
		/// </summary>
		/// <param name="id"></param>
		/// <returns>RoleDefData</returns>
		public RoleDefData GetRoleDefByRoleID(string id)
		{
			RoleDefData roleData;
			try
			{
				using(RoleDefs roles=new RoleDefs())
				{
					// RoleDef rows are filtered by the role's ID, with quotes escaped.
					roleData=roles.LoadRoleDefByCondition("WHERE RoleID='"+SqlValue.Escape(id)+"'");
				}
				if(null==roleData)
				{
					roleData=new RoleDefData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return roleData;		
		}

		/// <summary>
		/// 根据角色找对应菜单及按钮的信息
		/// 2007/12/14新增
		/// 2007/12/14修改
		/// </summary>
		/// <param name="roleID"></param>
		/// <returns></returns>
		public SecuObjData GetSecuObjByRoleID(string roleID)
		{
			// The subquery collects the SecuObjID values linked to the role in RoleDef, so only
			// security objects granted to that role are returned. A role with no RoleDef rows
			// yields an empty set.
			string condition=" WHERE SecuObjID IN ( SELECT SecuObjID FROM RoleDef WHERE RoleID = '"+SqlValue.Escape(roleID)+"')";
			SecuObjData secuObjData;
			try
			{
				using(SecuObjs secuObjs=new SecuObjs())
				{
					secuObjData=secuObjs.LoadSecuObjByCondition(condition);
				}
				if(null==secuObjData)
				{
					secuObjData=new SecuObjData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return secuObjData;	
		}

		/// <summary>
		/// 通过条件查询,根据条件取回菜单及按钮的信息
		/// 2007/12/20新增
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public SecuObjData GetSecuObjByCondition(string condition)
		{
			SecuObjData secuObjData;
			try
			{
				using(SecuObjs secuObjs=new SecuObjs())
				{
					// condition is passed through unchanged and must be complete SQL text,
					// starting with WHERE like the other conditions here.
					secuObjData=secuObjs.LoadSecuObjByCondition(condition);
				}
				if(null==secuObjData)
				{
					secuObjData=new SecuObjData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return secuObjData;	
		}


		/// <summary>
		/// 通过条件查询
		/// 2007/12/14新增
		/// 2007/12/17修改
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public RoleData GetRoleByCondition(string condition)
		{
			RoleData roleData;
			try
			{
				using(Roles roles=new Roles())
				{
					roleData=roles.LoadRoleByCondition(condition);
				}
				if(null==roleData)
				{
					roleData=new RoleData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return roleData;	
		}

		/// <summary>
		/// 通过条件查询
		/// 2007/12/19新增
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public RoleDefData GetRoleDefByCondition(string condition)
		{
			RoleDefData roleDefData;
			try
			{
				using(RoleDefs roleDefs=new RoleDefs())
				{
					roleDefData=roleDefs.LoadRoleDefByCondition(condition);
				}
				if(null==roleDefData)
				{
					roleDefData=new RoleDefData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return roleDefData;	
		}

		/// <summary>
		/// 模糊查询角色（模糊查询没有对StartDate和EndDate进行查询 - 2007/12/14）
		/// 2007/12/14修改回忘了查一个条件
		/// </summary>
		/// <param name="queryFactor"></param>
		/// <param name="secuString"></param>
		/// <returns></returns>
		public RoleData QueryRole(string queryFactor, string secuString)
		{
			string likeString=" LIKE '%"+SqlValue.Escape(queryFactor)+"%'";
			string whereClause="RoleNameCN"+likeString;
			whereClause+=" OR RoleNameEN"+likeString;
			whereClause+=" OR RoleNameBIG"+likeString;
			whereClause+=" OR RoleDesc"+likeString;
			whereClause+=" OR Memo"+likeString;
			// The five OR tests are parenthesised so the security filter appended after AND limits
			// every one of them.
			whereClause="WHERE ("+whereClause+")";
			if(null!=secuString && ""!=secuString)
				whereClause=whereClause+" AND "+secuString;	//增加安全过滤
			// A fresh Role instance runs the condition query; the class holds no state.
			RoleData roleData=new Role().GetRoleByCondition(whereClause);
			return roleData;
		}

	
		/// <summary>
		/// 修改角色
		/// 2008/01/09修改
		/// foreach循环修改
		/// </summary>
		/// <param name="roleData"></param>
		/// <param name="roleDefData"></param>
		/// <returns></returns>
		public bool Update(ref RoleData roleData, ref RoleDefData roleDefData)
		{
			ApplicationAssert.CheckCondition(null!=roleData ,
				"roleData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(null!=roleDefData ,
				"roleDataDef can't be null", ApplicationAssert.LineNumber);
			//获取sql连接及事务类
			SqlConnection conn=new SqlConnection(GConfiguration.ConnectionString);
			SqlTransaction tx=null;

			//在提交之前为主表和从表的增加行设置主键
			foreach(DataRow dataRow in roleData.Tables["Role"].Rows)
			{
				if(DataRowState.Added==dataRow.RowState)
				{
					// New roles get their IDs first so the loop below can copy the role's ID into
					// new RoleDef rows.
					dataRow["RoleID"]=NextRoleID();
				}
			}

			//在提交之前为从表的增加行设置主键
			foreach(DataRow dataRow in roleDefData.Tables["RoleDef"].Rows)
			{
				if(DataRowState.Added==dataRow.RowState)
				{
					dataRow["RoleDefID"]=NextRodeDescID();
					// Every new RoleDef row takes the RoleID of the first Role row. With several
					// roles in roleData, all new definitions attach to row 0, and an empty Role
					// table throws here.
					dataRow["RoleID"]=roleData.Tables["Role"].Rows[0]["RoleID"];
				}
			}
			
			using(Roles roles=new Roles())
			{
				using(RoleDefs roleDefs=new RoleDefs())
				{
					// RoleDef rows are written before the Role row. Both run inside tx, so they
					// are committed or rolled back together.
					bool operate2Flag=false;
					// UpdateRole is called inside the if condition and evaluated first, so it
					// always runs. operate2Flag is tested only when UpdateRole returns true.
					try
					{
						//开启数据连接
						conn.Open();
						//开启事务
						tx=conn.BeginTransaction();
				
						//操作二
						operate2Flag=roleDefs.UpdateRoleDef(roleDefData, tx, conn);

						//操作一
						//如果两个操作都成功，则
						if(roles.UpdateRole(roleData,tx,conn) && operate2Flag==true)
						{
							//提交事务
							tx.Commit();

							//执行AcceptChanges
							roleData.AcceptChanges();
							// Changes are accepted only after Commit, so a failed save leaves both
							// datasets pending for another attempt.
							roleDefData.AcceptChanges();
						
							return true;
						}//end if
						//否则回滚事务并返回
						else
						{
							tx.Rollback();
							return false;
						}//end else
					}//end try
					catch
					{
						//回滚事务
						if(tx!=null) tx.Rollback();
						// Exceptions are swallowed after rolling back any started transaction; the
						// caller only gets false.
						return false;
					}
					finally
					{
						//释放事务类
						if(tx!=null) tx.Dispose();
				
						//关闭数据连接
						conn.Close();
						//释放数据连接
						conn.Dispose();
					}
				}//end using
			}//end using
		}//end method

	}
}
